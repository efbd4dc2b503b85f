/*
 * Holds a leaderboard name plus static ID and instance slots, but Awake destroys its own game
 * object, so the component goes away as soon as it loads.
 */
using UnityEngine;
using System;

[Serializable]
public class GameCenter : MonoBehaviour
{
	public string Leaderboard;
	[NonSerialized] public static string LeaderboardID = null;
	
	[NonSerialized] public static GameCenter instance;
	
	public virtual void Awake()
	{
		Destroy(gameObject);
	}
	
	public virtual void Main()
	{
	}
	
}
