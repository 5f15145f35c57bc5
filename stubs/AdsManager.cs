// Stand-in for the game's ad networks (banner, interstitial, native and mediation ads): no ad is shown;
// each call prints one line naming the ad it would show or hide.
using System;

public class AdsManager
{
    public static AdsManager Instance { get; } = new AdsManager();

    public void showBanner() => Say("show banner");

    public void hideBanner() => Say("hide banner");

    public void Levelpaused() => Say("level paused");

    public void levelfailed() => Say("level failed");

    public void Levelcomplete() => Say("level complete");

    public void Levelquit() => Say("level quit");

    public void ShowInterstitail() => Say("interstitial");

    public void showNativeAds(string kind) => Say("native " + kind);

    public void showHeyzapUnityApplovin() => Say("Heyzap/AppLovin");

    static void Say(string ad) => Console.WriteLine("ad: " + ad);
}
