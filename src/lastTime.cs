/*
 * Shows the saved last time, stored as integer milliseconds, as seconds with three decimals.
 */
using UnityEngine;

public class lastTime : MonoBehaviour
{
	private GUIText scoreFont;
	private float tiempo;

	public void Start()
	{
		scoreFont = (GUIText)GetComponent(typeof(GUIText));
		tiempo = PlayerPrefs.GetInt("tiempoms");
		scoreFont.text = "LAST TIME: " + string.Format("{0:N3}", tiempo / 1000f) + " seconds";
	}
}
