// Stand-ins for the MoPub banner and the interstitial plugin: there is no ad network here, so each
// call prints what a player would see.
using System;

public static class MoPubControl
{
	public static void Show()
	{
		Console.WriteLine("banner shown");
	}

	public static void Hide()
	{
		Console.WriteLine("banner hidden");
	}
}

public static class InterstitialControl
{
	public static void ShowNoiAd(int n)
	{
		Console.WriteLine("interstitial " + n);
	}
}
