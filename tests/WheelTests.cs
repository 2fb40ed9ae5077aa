/*
 * Spins XinYunDaZhuanPan by firing "ZpWorking" through KBEngine.Event, then counts frames until
 * the wheel reports "ZpWorkEnd" to End with the prize name. Each test gets a wheel with two
 * prizes: a at 10–100 degrees with weight 25, and b at 190–280 with weight 75. Dispose deregisters
 * this instance so later tests do not receive its events.
 */
using System;
using UnityEngine;
using Xunit;

public class WheelTests : SceneTest, IDisposable
{
    private XinYunDaZhuanPan wheel;
    private string ended;

    public WheelTests()
    {
        wheel = Add<XinYunDaZhuanPan>("wheel");
        wheel.turntable = new GameObject("turntable");
        wheel.EndRollRound = 2;
        wheel.probabilities = new[] { Prize("a", 10, 100, 25), Prize("b", 190, 280, 75) };
        KBEngine.Event.registerOut("ZpWorkEnd", this, "End");
        // One frame lets the wheel start before any spin.
        Frames(1);
    }

    public void Dispose()
    {
        KBEngine.Event.deregisterOut(this);
    }

    private void End(string rewardName)
    {
        ended = rewardName;
    }

    [Fact]
    public void SpinStopsInsideTheDrawnPrize()
    {
        int frames = Spin();
        XinYunDaZhuanPan.Probability prize = Array.Find(wheel.probabilities, p => p.rewardName == ended);
        Assert.InRange(frames, 120, 1000);
        // The stop angle may go past the prize's end by up to one rollSpeed step.
        Assert.InRange(wheel.turntable.transform.rotation.eulerAngles.z, prize.startDegree, prize.endDegree + wheel.rollSpeed);
        string[] lines = Lines();
        Assert.Contains("event 转盘运行一次", lines);
        Assert.Contains(ended, lines);

        // A prize narrower than half a speed step: the per-frame braking must not run past it.
        wheel.probabilities = new[] { Prize("c", 200, 202, 1) };
        Spin();
        Assert.InRange(wheel.turntable.transform.rotation.eulerAngles.z, 200, 202.1f);

        // Destroyed mid-spin: its timer is dropped and "ZpWorking" no longer reaches it.
        KBEngine.Event.fireOut("ZpWorking");
        UnityEngine.Object.Destroy(wheel.gameObject);
        // Clears the spin's output so the final check sees only what the second "ZpWorking"
        // prints.
        Lines();
        Frames(300);
        KBEngine.Event.fireOut("ZpWorking");
        Assert.Empty(Lines());
    }

    [Fact]
    public void PrizesComeUpInProportionToTheirWeights()
    {
        int b = 0;
        for (int i = 0; i < 200; i++)
        {
            Spin();
            b += ended == "b" ? 1 : 0;
        }
        // With b weighted 75 out of 100, 200 spins should give about 150 b prizes, and 120 to 180
        // allows ±30.
        Assert.InRange(b, 120, 180);
    }

    private int Spin()
    {
        // Reset so the loop waits for this spin's own end. The 1000-frame cap makes Spin return
        // instead of hanging if the spin never ends.
        ended = null;
        KBEngine.Event.fireOut("ZpWorking");
        int frames = 0;
        while (ended == null && frames < 1000)
        {
            Frames(1);
            frames++;
        }
        return frames;
    }

    private static XinYunDaZhuanPan.Probability Prize(string name, float start, float end, int percentage)
    {
        return new XinYunDaZhuanPan.Probability { rewardName = name, startDegree = start, endDegree = end, percentage = percentage };
    }
}
