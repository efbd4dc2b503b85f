/*
 * Opens a fixed web page in the system browser when the object is clicked.
 */
using UnityEngine;
using System;

[Serializable]
public class Gatwin : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		Application.OpenURL("http://gatwin.com/?code=YOUR_REFERRAL_CODE");
	}
	
	public virtual void Main()
	{
	}
	
}
