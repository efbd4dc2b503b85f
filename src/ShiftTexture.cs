/*
 * Scrolls the renderer's material texture each frame along the chosen direction.
 */
using UnityEngine;
using System;

[Serializable]
public class ShiftTexture : MonoBehaviour
{
	public ScrollDirection direction;
	public bool reverse;
	/// <summary>
	/// Offset change per second; with 1 and a 0.02 frame, the offset drops by 0.02.
	/// </summary>
	public float damping;
	
	private Material mat;
	
	public ShiftTexture()
	{
		damping = 1;
	}
	
	public virtual void Start()
	{
		// Uses this renderer's own material, so scrolling does not affect other objects.
		mat = renderer.material;
	}
	
	public virtual void Update()
	{
		if (mat != null)
		{
			float move = damping * Time.deltaTime;
			Vector2 offset = mat.mainTextureOffset;
			
			// Subtracting moves the texture toward the named direction; any other direction value
			// leaves the offset unchanged.
			if (direction == ScrollDirection.LeftToRight)
			{
				offset.x -= move;
			}
			else if (direction == ScrollDirection.DownToUp) 
			{
				offset.y -= move;
			}
			else if (direction == ScrollDirection.LeftToRightAndDownToUp) 
			{
				offset.x -= move;
				offset.y -= move;
			}
			mat.mainTextureOffset = offset;
		}
	}
	
	public virtual void Main()
	{
	}
	
}
