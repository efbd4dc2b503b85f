/*
 * Times the round and shows elapsed and best times on a GUI text. Time runs while Enemy.start is
 * set and not ended, stays at 0 before the round starts, and is frozen once it ends. After the
 * round ends, the time is saved in milliseconds and the stored record is updated when beaten.
 */
using UnityEngine;
using System;

[Serializable]
public class Timer : MonoBehaviour
{
	private GUIText scoreFont;
	private float seconds;
	private float minutes;
	private float secondsAux;
	private float tiempo;
	private float tiempoAux;
	private float record;
	
	public virtual void Awake()
	{
		// Both keys are created at 0 so later reads and comparisons start from a defined value.
		if (!PlayerPrefs.HasKey("tiempoms"))
		{
			PlayerPrefs.SetInt("tiempoms", 0);
		}
		
		if (!PlayerPrefs.HasKey("recordms"))
		{
			PlayerPrefs.SetInt("recordms", 0);
		}
	}
	
	public virtual void Start()
	{
		MoPubControl.Hide();
		scoreFont = (GUIText) GetComponent(typeof(GUIText));
		// The record is stored as integer milliseconds.
		record = PlayerPrefs.GetInt("recordms");
	}
	
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		
		if (Enemy.start || Enemy.end)
		{
			if (!Enemy.end)
			{
				tiempo += Time.deltaTime;
			}
		}
		else
		{
			tiempo = 0;
		}
		// The record converts to seconds for display, e.g. 12346 shows as 12.346.
		scoreFont.text = "TIME: " + string.Format("{0:N3}", tiempo) + "    RECORD: " + string.Format("{0:N3}", record / 1000);
		
		if (Enemy.start && Enemy.end)
		{
			// Rounds to whole milliseconds, e.g. 12.3456 seconds becomes 12346; this runs every
			// frame after the end, with the same value.
			int tiempoms = Mathf.RoundToInt(tiempo * 1000);
			PlayerPrefs.SetInt("tiempoms", tiempoms);
			if (PlayerPrefs.GetInt("recordms") < tiempoms)
			{
				PlayerPrefs.SetInt("recordms", tiempoms);
				record = tiempoms;
			}
		}
	}
	
	public virtual void Main()
	{
	}
	
}
