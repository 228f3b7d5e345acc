// Stand-in for the game's ad service (AdsManager). No ad network is reached from here: an
// interstitial is only reported as asked for, and none is shown.
using System;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public void ShowInterstitial()
	{
		Console.WriteLine("ads: interstitial asked for, none shown");
	}
}
