/*
 * Moves the player from an on-screen joystick while the mouse or touch is held, keeping it inside
 * a rectangle marked by four scene transforms. Once the shared Enemy.end flag is set, the joystick
 * is disabled and the player's physics frozen on every later frame. A collision with an
 * enemy-tagged object sends End to the assigned enemy, which runs that enemy's round-ending
 * coroutine.
 */
using UnityEngine;
using System;

[Serializable]
public class MouseMovement : MonoBehaviour
{
	public float speed;
	
	private Vector3 target;
	private RaycastHit hit;
	private Ray ray;
	private Vector3 diff;
	private Vector3 dir;
	private float moveAmount;
	private bool end;
	
	public GameObject Enemigo1;
	
	public EasyMobileJoystick moveTouchPad;
	
	public Transform IzqXPos;
	public Transform DchXPos;
	public Transform ArribaPos;
	public Transform AbajoPos;
	
	public MouseMovement()
	{
		speed = 5f;
	}
	
	public virtual void Awake()
	{
		// Requests an 800 by 1280 windowed resolution before any Update runs.
		Screen.SetResolution(800, 1280, false);
	}
	
	public virtual void Update()
	{
		Vector3 move = Vector3.zero;
		
		if (Enemy.end == false)
		{
			if (Input.GetMouseButton(0))
			{
				// Joystick position scales the step, e.g. speed 5, x 0.5, frame time 0.02 gives
				// 0.05 units right.
				move += Vector3.right * speed * moveTouchPad.position.x;
				move += Vector3.up * speed * moveTouchPad.position.y;
				
				move *= Time.deltaTime;
				transform.Translate(move, Space.World);
				// Clamping runs only at or past a bound, pulling y back between the bottom and top
				// markers.
				if (transform.position.y >= ArribaPos.position.y || transform.position.y <= AbajoPos.position.y)
				{
					float y = Mathf.Clamp(transform.position.y, AbajoPos.position.y, ArribaPos.position.y);
					transform.position = new Vector3(transform.position.x, y, transform.position.z);
				}
				// Same clamp for x between the left and right markers.
				if (transform.position.x <= IzqXPos.position.x || transform.position.x >= DchXPos.position.x)
				{
					float x = Mathf.Clamp(transform.position.x, IzqXPos.position.x, DchXPos.position.x);
					transform.position = new Vector3(x, transform.position.y, transform.position.z);
				}
			}
		}
		else
		{
			// Runs every frame after the round ends, not just once.
			moveTouchPad.Disable();
			rigidbody.isKinematic = true;
		}
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Enemy")
		{
			// Only the assigned enemy receives End, whichever enemy was hit.
			Enemigo1.SendMessage("End");
		}
	}
	
	public virtual void Main()
	{
	}
	
}
