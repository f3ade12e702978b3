// Stand-in for the ads script: no ad is served; it prints which interstitial would show.
using System;

public class GoogleMobileAdsDemoScript
{
    public static GoogleMobileAdsDemoScript Instance { get; } = new GoogleMobileAdsDemoScript();

    public void ShowInterstitial(int index) => Console.WriteLine($"ad: interstitial {index} would show");
}
