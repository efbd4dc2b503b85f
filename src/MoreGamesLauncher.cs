/*
 * Receives ShowMoreGames and opens the persistent MoreGames page.
 */
using UnityEngine;
using System;

[Serializable]
public class MoreGamesLauncher : MonoBehaviour
{
	public virtual void ShowMoreGames()
	{
		MoreGames.instance.OnButton();
	}
	
	public virtual void Main()
	{
	}
	
}
