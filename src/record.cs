using UnityEngine;

public class @record : MonoBehaviour
{
	private GUIText scoreFont;
	private float seconds;
	private float minutes;
	private float secondsAux;
	private float tiempo;
	private float tiempoAux;
	private float recordms;

	/// <summary>
	/// Runs in Awake so the key exists before any Start reads it.
	/// </summary>
	public void Awake()
	{
		if (!PlayerPrefs.HasKey("recordms")) // si no existe, es la primera vez que se juega
		{
			PlayerPrefs.SetInt("recordms", 0); // valor de inicializacion del record a cero entonces
		}
	}

	public void Start()
	{
		scoreFont = (GUIText)GetComponent(typeof(GUIText));
		// A stored 0 shows as 0.000 seconds, meaning no record yet.
		recordms = PlayerPrefs.GetInt("recordms");
		scoreFont.text = "RECORD: " + string.Format("{0:N3}", recordms / 1000f) + " seconds";
	}
}
