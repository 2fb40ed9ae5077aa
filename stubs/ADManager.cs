// Stand-in for the ad service: one interstitial is loaded at start, and showing it uses it up.
// Nothing is shown but a line in the console.
using System;

public class ADManager
{
    private static ADManager instance;
    private bool interstitialLoaded = true;

    public static ADManager Instance() => instance ??= new ADManager();

    public bool InterstitialReady() => interstitialLoaded;

    public void showInter()
    {
        Console.WriteLine("show interstitial");
        interstitialLoaded = false;
    }
}
