/*
 * Moves an enemy in a straight line, bounces it off anything that is not the player, and ends the
 * round when it touches the player. The static start and end flags are shared by every enemy and
 * are read by the player and timer scripts, so they act as the game's round state. A round begins
 * idle if the enemy that runs Start last is the initial one, waits for a click, and ends through
 * the End coroutine, which returns to the menu.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class Enemy : MonoBehaviour
{
	public Vector3 direction;
	public float speed;
	/// <summary>
	/// Static, so every Enemy and other scripts see one shared value; true once the round is over.
	/// </summary>
	[NonSerialized] public static bool end;
	/// <summary>
	/// Shared flag that lets enemies move; it stays false until the first click when the initial
	/// enemy's Start runs last.
	/// </summary>
	[NonSerialized] public static bool start;
	
	public bool EnemigoInicial = false;
	private float Z;
	
	public virtual void Start()
	{
		direction = direction.normalized;
		// Physics stays active during play so collisions fire; End switches it to kinematic.
		rigidbody.isKinematic = false;
		end = false;
		
		// Because start is static, whichever enemy runs Start last decides whether the round waits
		// for a click.
		if (EnemigoInicial == true)
		{
			start = false;
		}
		else
		{
			start = true;
		}
		
		// Depth is recorded so movement stays on the starting plane.
		Z = transform.position.z;
		Player = GameObject.FindGameObjectWithTag("Player");
	}
	
	private GameObject Player;
	public virtual void Update()
	{
		// The first click starts the round; the initial enemy also removes its hint text then.
		if (!start && Input.GetMouseButtonDown(0))
		{
			if (EnemigoInicial == true)
			{
				Destroy(HintText);
			}
			
			start = !start;
		}
		if (!end && start)
		{
			// Movement is per frame, not scaled by frame time, so speed is in units per frame.
			transform.position = transform.position + direction * speed;
			transform.position = new Vector3(transform.position.x, transform.position.y, Z);
		}
	}
	
	public GameObject Explosion;
	public GameObject HintText;
	public virtual void OnCollisionEnter(Collision collision)
	{
		// Touching the player sends End to this object and its parents; anything else reflects the
		// direction off the contact normal, e.g. direction (1,0,0) against normal (-1,0,0) becomes
		// (-1,0,0).
		if (collision.gameObject.tag == "Player")
		{
			SendMessageUpwards("End");
		}
		else
		{
			Vector3 normal = collision.contacts[0].normal;
			direction = Vector3.Reflect(direction, normal);
		}
	}
	
	public virtual IEnumerator End()
	{
		// Freezes this enemy's physics even when the round has already ended.
		rigidbody.isKinematic = true;
		// The player and the enemy both send End on a hit; only the first ends the round.
		if (end)
		{
			yield break;
		}
		end = true;
		// Writes stored preferences, including the timer's record, before the scene change.
		PlayerPrefs.Save();
		Instantiate(Explosion, Player.transform.position, Quaternion.identity);
		Destroy(Player);
		yield return new WaitForSeconds(2);
		Application.LoadLevel("menu");
	}
	
	public virtual void Main()
	{
	}
	
}
