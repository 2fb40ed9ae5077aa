/*
 * Spins a prize wheel through three states driven by Click and Update. The first Click draws a
 * prize by weighted random choice, starts a constant spin and schedules a second Click on a timer;
 * that second Click picks a per-frame deceleration that brings the wheel to rest inside the drawn
 * prize's angle range. Update rotates the turntable and, when speed reaches zero, reports the
 * reward name through RollingCallbackAction and the KBEngine event ZpWorkEnd, then returns to
 * waiting. Click is also the handler of the KBEngine event ZpWorking.
 */
using System;
using System.Linq;
using KBEngine;
using UnityEngine;

public class XinYunDaZhuanPan : MonoBehaviour
{

    
   /// <summary>
   /// Raised with the drawn reward name when the wheel stops; Start subscribes a handler that
   /// prints the name.
   /// </summary>
   public event Action<string> RollingCallbackAction;

    /// <summary>
    /// One wheel segment: its reward name, the angle range startDegree to endDegree where the wheel
    /// must stop, and its relative weight in percentage.
    /// </summary>
    [Serializable]
    public class Probability
    {
        public string rewardName;
        public float startDegree;
        public float endDegree;
        public int percentage;
    }

    private enum State
    {
        WaitForRoll,
        Rolling,
        EndRolling
    }

    public GameObject turntable;

    public Probability[] probabilities;

    public float rollSpeed = 10;

    /// <summary>
    /// Full turns added to the braking distance, so the wheel spins roughly this many revolutions
    /// while slowing down.
    /// </summary>
    public int EndRollRound;

    private Probability result;

    private float currentspeed;

    private float currentAccelerate;

    private State CurrentState;


    void Start()
    {

        RollingCallbackAction +=(n=>print(n));

        // Routes the KBEngine ZpWorking event to Click by method name; OnDestroy removes this
        // registration.
        KBEngine.Event.registerOut("ZpWorking",this,"Click");
    }

    void OnDestroy()
    {
        KBEngine.Event.deregisterOut(this);
    }

    public void Click()
    {
        TDGManager.GetInstance().AddEvent("转盘运行一次");
         
        // A Click in EndRolling falls through with no effect, so a stopping wheel is not
        // restarted.
        switch (CurrentState)
        {
            case State.WaitForRoll:
                var sum = probabilities.Select(n => n.percentage).Sum();
                var currentPercentage = 0;

                // Keys are running totals of the weights: weights 10, 30 and 60 give keys 10, 40
                // and 100, with a sum of 100. A zero weight that repeats a running total makes
                // ToDictionary throw.
                var dic =probabilities.ToDictionary(n =>
                                                    {
                                                        currentPercentage += n.percentage;

                                                        return currentPercentage;
                                                    }, n => n);
                
                var weight = new System.Random().Next(sum);

                // Next(sum) gives 0 to sum minus 1, and the first entry whose running total
                // exceeds it wins; with the keys above, a draw of 35 skips 10 and picks the entry
                // keyed 40.
                result = dic.First(n => weight < n.Key).Value;

                CurrentState = State.Rolling;
                // Integer Range excludes the upper bound, so the timer gets 2, 3 or 4; when it
                // fires, Click runs again in the Rolling state and starts braking.
                var rand = UnityEngine.Random.Range(2, 5);
                timerManager.GetInstance().addTimer(transform, rand, (int timerID, object []args)=> 
                {
                    Click();
                });

                break;
            case State.Rolling:

                var currentdegree = turntable.transform.rotation.eulerAngles.z;
                for (; currentdegree < 0; currentdegree += 360) { }//保证角度为正

                // Both distances run forward from the current angle: EndRollRound full turns plus
                // the offset to the segment's start or end. With EndRollRound 5, current 30, start
                // 90 and end 150 they are 1860 and 1920 degrees.
                var fartherBrakeDegree = EndRollRound * 360 + result.startDegree - currentdegree;
                var clooserBrakeDegree = EndRollRound * 360 + result.endDegree - currentdegree;

                // The braking rate comes from v² = 2·a·d, worked per frame in degrees. Braking in
                // per-frame steps travels half a step (v/2) further, so d is taken less v/2. For
                // example, speed 10 over 1800 degrees gives a = 100/2/1795 ≈ 0.028 per frame. Any
                // rate between the two limits stops the wheel inside the prize's range.
                var maxAccelerate = rollSpeed * rollSpeed / 2 / (fartherBrakeDegree - rollSpeed / 2);
                var minAccelerate = rollSpeed * rollSpeed / 2 / (clooserBrakeDegree - rollSpeed / 2);

                var random = new System.Random();

                // NextDouble in [0, 1) scales between minAccelerate and maxAccelerate, so the
                // stopping angle differs from spin to spin within the segment.
                currentAccelerate = Convert.ToSingle(random.NextDouble() * (maxAccelerate - minAccelerate) + minAccelerate);
                // Braking starts from the same speed the constant spin used, which the rate
                // formula assumes.
                currentspeed = rollSpeed;

                CurrentState = State.EndRolling;
                break;
            case State.EndRolling:

                break;
        }

    }
	
	// Update is called once per frame
	void Update () {

        switch (CurrentState)
        {
            case State.WaitForRoll:
                break;
            case State.Rolling:
                // Turns rollSpeed degrees about z per frame with no frame-time scaling; the
                // braking math counts frames the same way.
                turntable.transform.Rotate(new Vector3(0,0, rollSpeed));
                break;
            case State.EndRolling:
                turntable.transform.Rotate(new Vector3(0, 0, currentspeed));

                // With speed 10 and a rate of 0.028, the speed reaches zero after about 357
                // frames.
                currentspeed -= currentAccelerate;

                if (currentspeed <= 0)
                {
                    if (RollingCallbackAction != null)
                    {
                        RollingCallbackAction(result.rewardName);
                    }

                    // The wheel is back in WaitForRoll before ZpWorkEnd is fired, so the next
                    // Click starts a fresh draw.
                    CurrentState = State.WaitForRoll;

                    KBEngine.Event.fireOut("ZpWorkEnd",result.rewardName);
                }
                break;
        }

	}
}
