// Stand-in for the ad service: no ad is shown, each call writes an "[ad]" line.
using System;

public class AdmobController {
	public static readonly AdmobController instance = new AdmobController();

	public void StartBannerAds() { Console.WriteLine("[ad] banner started"); }
	public void RequestInterstitial() { Console.WriteLine("[ad] interstitial requested"); }
	public void ShowInterstitial() { Console.WriteLine("[ad] interstitial shown"); }
}
