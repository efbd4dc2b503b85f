/*
 * On click, sends ShowMoreGames to components on the same object, with no error if none handles
 * it.
 */
using UnityEngine;
using System;

[Serializable]
public class MoreGamesButton : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		SendMessage("ShowMoreGames", SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void Main()
	{
	}
	
}
