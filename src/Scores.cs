/*
 * Opens the platform leaderboard on click, only when the local user is signed in.
 */
using UnityEngine;
using System;

[Serializable]
public class Scores : MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void OnMouseDown()
	{
		if (Social.localUser.authenticated)
		{
			Social.ShowLeaderboardUI();
		}
	}
	
	public virtual void Main()
	{
	}
	
}
