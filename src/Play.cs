/*
 * Menu play button: shows a banner after a delay, shows an interstitial every few visits, and
 * loads the game.
 */
using UnityEngine;
using System;

[Serializable]
public class Play : MonoBehaviour
{
	/// <summary>
	/// Static, so the count carries across scene loads; starting at 0 means the first visit shows
	/// an ad, then every fifth.
	/// </summary>
	[NonSerialized] private static int count;
	
	public virtual void Start()
	{
		Invoke("ShowMoPub", 1);
		count--;
		if (count <= 0)
		{
			count = 5;
			InterstitialControl.ShowNoiAd(1);
		}		
	}
	
	public virtual void ShowMoPub()
	{
		MoPubControl.Show();
	}
	
	public virtual void OnMouseDown()
	{
		MoPubControl.Hide();
		Application.LoadLevel("loading");
	}
	
	public virtual void Main()
	{
	}
	
}
