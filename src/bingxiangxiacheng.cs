using UnityEngine;

public class bingxiangxiacheng : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// An interstitial is shown only when one is ready. The print runs on every tap.
    /// </summary>
    void OnMouseDown()
    {
        print("bx");
        if (ADManager.Instance().InterstitialReady())
        {
            TDGManager.GetInstance().AddEvent("冰箱下层点击");
            ADManager.Instance().showInter();
        }

    }





}
