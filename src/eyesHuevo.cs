/*
 * Each call snaps the object's local position to one of three x values and one of three y values,
 * picked independently, so it jumps among nine spots while z stays unchanged.
 */
using UnityEngine;

public class eyesHuevo : MonoBehaviour
{
	public void Mueve()
	{
		// Integer Random.Range excludes its max, so nr is 0, 1 or 2, each equally likely.
		int nr = Random.Range(0, 3);
		Vector3 pos;
		if (nr == 0)
		{
			pos = transform.localPosition;
			pos.x = -0.08f;
			transform.localPosition = pos;
		}
		else if (nr == 1)
		{
			pos = transform.localPosition;
			pos.x = 0.08f;
			transform.localPosition = pos;
		}
		else
		{
			pos = transform.localPosition;
			pos.x = 0;
			transform.localPosition = pos;
		}

		int ne = Random.Range(0, 3);
		if (ne == 0)
		{
			pos = transform.localPosition;
			pos.y = 0.16f;
			transform.localPosition = pos;
		}
		else if (ne == 1)
		{
			pos = transform.localPosition;
			pos.y = 0.06f;
			transform.localPosition = pos;
		}
		else
		{
			pos = transform.localPosition;
			pos.y = 0;
			transform.localPosition = pos;
		}
	}

	public void Start()
	{
		// Mueve runs every second after a one second delay.
		InvokeRepeating("Mueve", 1, 1);
	}
}
