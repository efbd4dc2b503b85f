using UnityEngine;
using System;

[Serializable]
public class ShiftTexture : MonoBehaviour
{
	public ScrollDirection direction;
	public bool reverse;
	public float damping;
	
	/// <summary>
	/// renderer.material gives this object its own material copy, so other objects sharing it don't
	/// scroll.
	/// </summary>
	private Material mat;
	
	public ShiftTexture()
	{
		damping = 1;
	}
	
	public virtual void Start()
	{
		Renderer renderer = null;
		renderer = (Renderer) GetComponent(typeof(Renderer));
		mat = renderer.material;
	}
	
	public virtual void Update()
	{
		float move;
		move = default(float);
		if (mat != null)
		{
			// Damping 1 scrolls one full texture repeat per second. Subtracting moves the image
			// right or up.
			move = damping * Time.deltaTime;
			
			if (direction == ScrollDirection.LeftToRight)
			{
				float x;
				float y;
				Vector2 temp;
				
				x = mat.mainTextureOffset.x - move;
				y = mat.mainTextureOffset.y;
				
				temp = mat.mainTextureOffset; 
				temp.x = x; 
				mat.mainTextureOffset = temp;
			}
			else if (direction == ScrollDirection.DownToUp) 
			{
				float x;
				float y;
				Vector2 temp;
				
				x = mat.mainTextureOffset.x;
				y = mat.mainTextureOffset.y - move;
				
				temp = mat.mainTextureOffset; 
				temp.y = y; 
				mat.mainTextureOffset = temp;
			}
			else if (direction == ScrollDirection.LeftToRightAndDownToUp) 
			{
				// Both axes move by the same amount each frame.
				float x;
				float y;
				Vector2 temp;
			
				x = mat.mainTextureOffset.x - move;
				temp = mat.mainTextureOffset; 
				temp.x = x;
				mat.mainTextureOffset = temp;
			
				y = mat.mainTextureOffset.y - move;
				temp = mat.mainTextureOffset; 
				temp.y = y; mat.mainTextureOffset = temp;
			}
		}
	}
	
	public virtual void Main()
	{
	}
	
}
