/*
 * Keeps one persistent object that preloads the ad service's "more apps" page and shows it on
 * request. The first instance registers for the service's finish and fail events and survives
 * scene loads, while any later copy destroys itself. Start caches the page and then disables the
 * component; each event sets a retry time, 1 second after finish or 5 after failure, and
 * re-enables it, so Update calls Start again to re-cache once that time passes.
 */
using UnityEngine;
using System;

[Serializable]
public class MoreGames : MonoBehaviour
{
	private float timer;
	
	[NonSerialized] public static MoreGames instance;
	
	public static void Show()
	{
		if (instance != null)
		{
			instance.gameObject.SetActive(true);
		}
	}
	
	public static void Hide()
	{
		if (instance != null)
		{
			instance.gameObject.SetActive(false);
		}
	}
	
	public static void Launch()
	{
		if (instance != null)
		{
			instance.OnButton();
		}
	}
	
	public virtual void Awake()
	{
		if (instance == null)
		{
			instance = this;
			// Survives scene loads so the cache and event handlers persist.
			DontDestroyOnLoad(gameObject);
			ChartboostAndroidManager.didFinishMoreAppsEvent += finishMoreApps;
			ChartboostAndroidManager.didFailToCacheMoreAppsEvent += failMoreApps;
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	public virtual void Start()
	{
		if (instance == this)
		{
			ChartboostAndroid.cacheMoreApps();
		}
		// Disabling stops Update until an event re-enables it with a new retry time.
		enabled = false;
	}
	
	public virtual void Update()
	{
		if (Time.time > timer)
		{
			Start();
		}
	}
	
	public virtual void OnDestroy()
	{
		// Only the registered instance unsubscribes, matching the Awake registration.
		if (instance == this)
		{
			ChartboostAndroidManager.didFinishMoreAppsEvent -= finishMoreApps;
			ChartboostAndroidManager.didFailToCacheMoreAppsEvent -= failMoreApps;
		}
	}
	
	public virtual void OnButton()
	{
		ChartboostAndroid.showMoreApps();
	}
	
	public virtual void finishMoreApps(string status)
	{
		timer = Time.time + 1;
		enabled = true;
	}
	
	public virtual void failMoreApps()
	{
		timer = Time.time + 5;
		enabled = true;
	}
	
	public virtual void Main()
	{
	}
	
}
