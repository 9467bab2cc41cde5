// Stands in for the AdMob ad plug-in, which no registry serves: it prints what the ad service is
// asked and shows nothing.
using System;

public class AdmobAd
{
    private static readonly AdmobAd instance = new AdmobAd();

    public static AdmobAd Instance() => instance;

    public void LoadInterstitialAd(bool value) => Console.WriteLine("AdmobAd.LoadInterstitialAd");

    public void ShowInterstitialAd() => Console.WriteLine("AdmobAd.ShowInterstitialAd");
}
