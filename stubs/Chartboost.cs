// Stand-in for the Chartboost Android plugin: there is no ad network here. A cache request fails and a
// shown offer closes at once; each is reported to its event in the next frame, as the plugin's own
// side would, never inside the call.
using System;
using UnityEngine;

public static class ChartboostAndroid
{
	public static void cacheMoreApps()
	{
		Console.WriteLine("Chartboost cacheMoreApps");
		Engine.Later(ChartboostAndroidManager.FailToCacheMoreApps);
	}

	public static void showMoreApps()
	{
		Console.WriteLine("Chartboost showMoreApps");
		Engine.Later(() => ChartboostAndroidManager.FinishMoreApps("closed"));
	}
}

public static class ChartboostAndroidManager
{
	public static event Action<string> didFinishMoreAppsEvent;
	public static event Action didFailToCacheMoreAppsEvent;

	internal static void FinishMoreApps(string status)
	{
		didFinishMoreAppsEvent?.Invoke(status);
	}

	internal static void FailToCacheMoreApps()
	{
		didFailToCacheMoreAppsEvent?.Invoke();
	}
}
