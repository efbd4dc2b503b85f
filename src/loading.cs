using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour
{
	public void Start()
	{
		// Keeps the splash scene on screen for two seconds before switching.
		StartCoroutine(Loading());         //con esto lo que hacemos es darle 2 segundos al buhita
	}								  //para que se pueda ver en el inicio del juego

	public IEnumerator Loading()	              //una vez que espere esos 2 segundos con esta función invocada en la corrutina
	{
		yield return new WaitForSeconds(2);
		// The scene name must match a scene included in the build, or the load fails.
		Application.LoadLevel("juego");	//nos lleva a la escena del juego directamente
	}
}
