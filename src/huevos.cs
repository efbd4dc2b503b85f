using UnityEngine;
using System.Collections;

public class huevos : MonoBehaviour
{
	public Texture TexturaEntero;
	public Texture TexturaCascado;
	public Texture TexturaAbierto;

	public MeshRenderer cascaron;
	public GameObject enemigoRojo;
	public GameObject enemigoAzul;

	/// <summary>
	/// True while idle; Update starts a cycle only then, so one egg never runs two cycles at once.
	/// </summary>
	private bool flag = true;
	private int t;
	private int e;

	public int TiempoEsperaMIN;
	public int TiempoEsperaMAX;
	public Transform posicionNacimiento;
	private GameObject clone;

	public AudioClip sonidoCrack;

	//zona de resolucion
	public float xMIN;
	public float xMAX;
	public float yMIN;
	public float yMAX;
	private float xRand;
	private float yRand;


	public void Start() //establecemos la textura del huevo entero y escondemos el cascaron roto junto con el huevo
	{
		renderer.material.mainTexture = TexturaEntero;
		cascaron.enabled = false;
		renderer.enabled = false;
	}

	public void Update()
	{
		if (Enemy.start && flag == true)
		{
			StartCoroutine(EsperaCascado());
			// Cleared right after starting so the next frame does not start a second coroutine.
			flag = !flag;
		}
	}

	public IEnumerator EsperaCascado() //esperamos que transcurra un número aleatorio de segundos
	{ 					  //para que salga el huevo
		// Random.Range with floats includes both ends, so the egg can sit exactly on an edge of
		// the zone.
		xRand = Random.Range(xMIN, xMAX);
		yRand = Random.Range(yMIN, yMAX);
		Vector3 pos = transform.position;
		pos.x = xRand;
		pos.y = yRand;
		transform.position = pos;
		// The integer overload excludes the maximum, so with MIN 2 and MAX 5 the wait is 2, 3 or 4
		// seconds.
		t = Random.Range(TiempoEsperaMIN, TiempoEsperaMAX); //tiempo random
		yield return new WaitForSeconds(t);
		renderer.enabled = true;				//habilitamos el huevo
		yield return new WaitForSeconds(3);
		renderer.material.mainTexture = TexturaCascado;	//cambiamos la textura del huevo a roto
		audio.PlayOneShot(sonidoCrack);						//y reproducimos un sonido de quebrado
		yield return new WaitForSeconds(2);
		// Hatching continues in a second coroutine; the egg stays hidden and idle only after it
		// finishes.
		StartCoroutine(EsperaAbierto());
	}

	public IEnumerator EsperaAbierto()
	{
		renderer.material.mainTexture = TexturaAbierto; //mostramos el cascaron roto
		cascaron.enabled = true;						//el huevo aparece abierto
		// Integer range excludes 2, so red and blue each come out half the time.
		e = Random.Range(0, 2);
		if (e == 0)
		{
			clone = (GameObject)Instantiate(enemigoRojo, posicionNacimiento.position, enemigoRojo.transform.rotation); //instanciamos al azar un enemigo rojo
		}																								  // o uno azul
		else
		{
			clone = (GameObject)Instantiate(enemigoAzul, posicionNacimiento.position, enemigoAzul.transform.rotation);
		}

		Vector3 posClone = clone.transform.position;
		// Both colours take the red prefab's depth, so the blue prefab's own z is ignored.
		posClone.z = enemigoRojo.transform.position.z;	//indicamos su posición
		clone.transform.position = posClone;

		//variamos un poco el tamaño del enemigo indicando la escala. Esto lo hacemos de forma aleatoria
		e = Random.Range(0, 3);
		Vector3 escala;
		if (e == 0)
		{
			escala = clone.transform.localScale;
			escala.x = 30;
			escala.y = 30;
			clone.transform.localScale = escala;
		}
		else if (e == 1)
		{
			escala = clone.transform.localScale;
			escala.x = 27;
			escala.y = 27;
			clone.transform.localScale = escala;
		}
		else
		{
			escala = clone.transform.localScale;
			escala.x = 33;
			escala.y = 33;
			clone.transform.localScale = escala;
		}

		yield return new WaitForSeconds(2);			//esperamos 2 segundos
		cascaron.enabled = false;			//escondemos el cascaron
		renderer.enabled = false;			//escondemos el huevo
		renderer.material.mainTexture = TexturaEntero;	//reestablecemos el huevo entero
		// Toggling back to true relies on this being the only place that sets it after Update
		// cleared it.
		flag = !flag;						//volvemos a poner el flag a true para que Update() pueda
	}										//llamar otra vez a EsperaCascado
}
