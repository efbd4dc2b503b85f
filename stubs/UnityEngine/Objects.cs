// Stand-in for Unity's objects and components, which are not on this machine: only the members that
// src/ and the host call. Engine.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 660, 661

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			return a is null || a.destroyed ? b is null || b.destroyed : (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		// Destroyed at the end of the frame, with its children.
		public static void Destroy(GameObject obj)
		{
			Engine.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad(GameObject obj)
		{
			obj.kept = true;
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			int first = Engine.scene.Count;
			GameObject copy = Copy(original, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awake(first);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.activeSelf = original.activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Skip(1))
			{
				Component d = (Component)c.MemberwiseClone();
				d.gameObject = copy;
				copy.components.Add(d);
			}
			foreach (Transform child in original.transform.children)
			{
				Copy(child.gameObject, copy.transform);
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept;
		internal int born = Engine.frame;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Only the flag changes; Unity would also call OnEnable or OnDisable.
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake is called here, unlike Unity, which calls it during AddComponent on an
			// active object. Engine.Load and Instantiate send Awake afterwards.
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public void SendMessage(string methodName)
		{
			Engine.Send(this, methodName, null, true);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// An undefined tag gives null in this stub, unlike Unity, which throws.
			return Engine.scene.Find(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return gameObject.GetComponent<Rigidbody>(); }
		}

		public Renderer renderer
		{
			get { return gameObject.GetComponent<Renderer>(); }
		}

		public AudioSource audio
		{
			get { return gameObject.GetComponent<AudioSource>(); }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Engine.Send(gameObject, methodName, null, options == SendMessageOptions.RequireReceiver);
		}

		// Goes to this object, then to each parent.
		public void SendMessageUpwards(string methodName)
		{
			bool found = false;
			for (Transform t = transform; t is object; t = t.parent)
			{
				found |= Engine.Send(t.gameObject, methodName, null, false);
			}
			if (!found)
			{
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			StartCoroutine(Call(methodName, time, repeatRate));
		}

		IEnumerator Call(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName, null);
			while (repeatRate > 0)
			{
				yield return new WaitForSeconds(repeatRate);
				Engine.Call(this, methodName, null);
			}
		}
	}

	// Position is the parent's position plus the parent's scale times the local position; there is no
	// rotation.
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		internal List<Transform> children = new List<Transform>();
		private Transform up;

		public Transform parent
		{
			get { return up; }
			set
			{
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get
			{
				if (up is null)
				{
					return localPosition;
				}
				Vector3 p = up.position, s = up.localScale;
				return new Vector3(p.x + s.x * localPosition.x, p.y + s.y * localPosition.y, p.z + s.z * localPosition.z);
			}
			set
			{
				if (up is null)
				{
					localPosition = value;
					return;
				}
				Vector3 p = up.position, s = up.localScale;
				localPosition = new Vector3((value.x - p.x) / s.x, (value.y - p.y) / s.y, (value.z - p.z) / s.z);
			}
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position = position + translation;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class BoxCollider : Component
	{
	}

	public class Renderer : Behaviour
	{
		/// <summary>
		/// This is a plain field. Unity's renderer.material copies the shared material on first
		/// read, while here every holder, clones included, sees the same Material.
		/// </summary>
		public Material material;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Material
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}

	// Named blank assets: there is no image or sound data.
	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound " + clip.name);
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			// This returns the first active camera whatever its tag; Unity's Camera.main looks for
			// the camera tagged MainCamera.
			get { return Engine.scene.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c is object); }
		}

		// The world point under a screen point, for an orthographic camera.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float k = orthographicSize * 2 / Screen.height;
			return new Ray { origin = transform.position + new Vector3((position.x - Screen.width / 2f) * k, (position.y - Screen.height / 2f) * k, 0) };
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 normal;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver,
	}

	public enum Space
	{
		World,
	}

	public enum KeyCode
	{
		Escape,
	}
}
