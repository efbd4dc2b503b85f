// The loop of the Unity stand-in: Unity is not on this machine, so the host and the tests register
// scenes here, load them and step frames of 0.02 s of game time, with no sleeping.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static bool quit;
		internal static int frame;
		internal static string pending;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		private static List<Routine> routines = new List<Routine>();
		private static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
		private static string tapped;

		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float due;
		}

		public static IEnumerable<GameObject> Objects
		{
			get { return scene; }
		}

		public static void Register(string name, Action build)
		{
			scenes[name] = build;
		}

		// Keeps an original out of the scene, for Instantiate.
		public static GameObject Prefab(GameObject obj)
		{
			scene.Remove(obj);
			obj.transform.children.ForEach(c => Prefab(c.gameObject));
			return obj;
		}

		public static void Mouse(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
		}

		public static void Press(bool held)
		{
			Input.down |= held && !Input.held;
			Input.held = held;
		}

		// The next frame's press lands on the active object of that name.
		public static void Tap(string name)
		{
			tapped = name;
			Press(true);
		}

		public static void Escape()
		{
			Input.escape = true;
		}

		// Runs an action in the next frame, as a plugin's callback would come.
		public static void Later(Action action)
		{
			Run(null, After(action));
		}

		private static IEnumerator After(Action action)
		{
			yield return null;
			action();
		}

		public static void Frame()
		{
			frame++;
			foreach (MonoBehaviour m in Live().Where(m => m.enabled && !m.started))
			{
				m.started = true;
				Call(m, "Start", null);
			}
			GameObject target = scene.Find(o => o.name == tapped && o.activeInHierarchy);
			tapped = null;
			if (target is object)
			{
				Send(target, "OnMouseDown", null, false);
			}
			foreach (MonoBehaviour m in Live().Where(m => m.enabled))
			{
				Call(m, "Update", null);
			}
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner is object && r.owner.gameObject.destroyed)
				{
					routines.Remove(r);
				}
				else if (r.due <= Time.time + 0.001f && (r.owner is null || r.owner.gameObject.activeInHierarchy))
				{
					Step(r);
				}
			}
			Collide();
			Input.down = Input.escape = false;
			Flush();
			if (pending != null)
			{
				string name = pending;
				pending = null;
				Load(name);
			}
		}

		// Destroys every object not kept by DontDestroyOnLoad, then builds and awakes the named scene.
		public static void Load(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Console.WriteLine("Level '" + name + "' couldn't be loaded");
				return;
			}
			doomed.AddRange(scene.Where(o => !o.kept && o.transform.parent is null));
			Flush();
			int first = scene.Count;
			build();
			Console.WriteLine("scene " + name);
			Awake(first);
			Flush();
		}

		// For tests: removes every object, kept ones too, and sets time back.
		public static void Reset()
		{
			doomed.AddRange(scene.Where(o => o.transform.parent is null));
			Flush();
			routines.Clear();
			touching.Clear();
			frame = 0;
			pending = tapped = null;
			quit = Input.held = Input.down = Input.escape = false;
			Social.localUser.authenticated = false;
		}

		internal static void Awake(int first)
		{
			scene.Skip(first).ToList().ForEach(o => Send(o, "Awake", null, false));
		}

		internal static void Run(MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
		}

		// Runs to the next yield: null waits one frame, WaitForSeconds its seconds of game time.
		private static void Step(Routine r)
		{
			if (!r.steps.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.due = Time.time + (wait is null ? 0.01f : wait.seconds);
		}

		// Every component on the object with a method of that name, public or not, gets it.
		internal static bool Send(GameObject obj, string name, object arg, bool require)
		{
			bool found = false;
			foreach (MonoBehaviour m in obj.components.OfType<MonoBehaviour>().ToList())
			{
				found |= Call(m, name, arg);
			}
			if (require && !found)
			{
				Console.WriteLine("SendMessage " + name + " has no receiver!");
			}
			return found;
		}

		// A method that returns IEnumerator is started as a coroutine.
		internal static bool Call(MonoBehaviour m, string name, object arg)
		{
			MethodInfo method = m.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			if (method is null)
			{
				return false;
			}
			IEnumerator steps = method.Invoke(m, method.GetParameters().Length == 0 ? null : new[] { arg }) as IEnumerator;
			if (steps != null)
			{
				Run(m, steps);
			}
			return true;
		}

		private static List<MonoBehaviour> Live()
		{
			return scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		private static void Flush()
		{
			while (doomed.Count > 0)
			{
				GameObject obj = doomed[0];
				doomed.RemoveAt(0);
				if (!obj.destroyed)
				{
					Send(obj, "OnDestroy", null, false);
					obj.destroyed = true;
					obj.components.ForEach(c => c.destroyed = true);
					scene.Remove(obj);
					doomed.AddRange(obj.transform.children.Select(c => c.gameObject));
				}
			}
		}

		// Boxes of their scale on the x-y plane; objects start colliding the frame after they appear.
		// Both get OnCollisionEnter when a pair starts to overlap and one of them has a moving Rigidbody.
		private static void Collide()
		{
			List<GameObject> boxes = scene.FindAll(o => o.born < frame && o.activeInHierarchy && o.GetComponent<BoxCollider>() is object);
			HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					GameObject a = boxes[i], b = boxes[j];
					Vector3 d = a.transform.position - b.transform.position, sa = a.transform.localScale, sb = b.transform.localScale;
					float ox = (sa.x + sb.x) / 2 - Math.Abs(d.x), oy = (sa.y + sb.y) / 2 - Math.Abs(d.y);
					if (ox > 0 && oy > 0 && now.Add((a, b)) && !touching.Contains((a, b)) && (Moving(a) || Moving(b)))
					{
						Vector3 normal = ox < oy ? new Vector3(Math.Sign(d.x), 0, 0) : new Vector3(0, Math.Sign(d.y), 0);
						Send(a, "OnCollisionEnter", new Collision { gameObject = b, contacts = new[] { new ContactPoint { normal = normal } } }, false);
						Send(b, "OnCollisionEnter", new Collision { gameObject = a, contacts = new[] { new ContactPoint { normal = normal * -1 } } }, false);
					}
				}
			}
			touching = now;
		}

		private static bool Moving(GameObject obj)
		{
			Rigidbody body = obj.GetComponent<Rigidbody>();
			return body is object && !body.isKinematic;
		}
	}
}
