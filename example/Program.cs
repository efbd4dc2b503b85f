// The host: it does Unity's part, which is not on this machine. It builds the scenes that the scripts
// load, loads "menu" and plays frames from the commands typed on standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Scenes must be registered before Load, which looks the name up and only prints "couldn't
		// be loaded" for a name it does not know.
		Register();
		Engine.Load("menu");
		string line;
		// The loop stops when Application.Quit sets Engine.quit or when standard input ends, and
		// only then does the Save below run.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Command(line);
		}
		PlayerPrefs.Save();
	}

	public static void Register()
	{
		Engine.Register("menu", Menu);
		Engine.Register("loading", Loading);
		Engine.Register("juego", Juego);
	}

	public static void Command(string line)
	{
		// An empty line gives (null, 0). A known word with the wrong count, such as "press 10",
		// gives a pair that no case matches. Both fall to default.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch ((words.FirstOrDefault(), words.Length))
		{
			// Press sets a fresh down only when the button is not already held. The press lasts
			// one frame and is released after it.
			case ("tap", 1):
				Engine.Press(true);
				Tap();
				break;
			// Engine.Tap stores the name and presses. In the frame that Tap plays, OnMouseDown
			// goes to the active object of that name, and then the button is released.
			case ("tap", 2):
				Engine.Tap(words[1]);
				Tap();
				break;
			// No frame is played here. The button stays held at that point until a release, so a
			// following wait plays its frames with the button down.
			case ("press", 3):
				Engine.Mouse(Number(words[1]), Number(words[2]));
				Engine.Press(true);
				break;
			case ("move", 3):
				Engine.Mouse(Number(words[1]), Number(words[2]));
				break;
			case ("release", 1):
				Engine.Press(false);
				break;
			// The escape flag is read during this one frame, and Engine.Frame clears it at the
			// end.
			case ("key", 2) when words[1] == "escape":
				Engine.Escape();
				Engine.Frame();
				break;
			case ("wait", 2):
				// Seconds become frames of Time.deltaTime, rounded half to even: "wait 0.98" plays
				// 49 frames and "wait 2" plays 100. A quit stops the loop early.
				for (int i = Mathf.RoundToInt(Number(words[1]) / Time.deltaTime); i > 0 && !Engine.quit; i--)
				{
					Engine.Frame();
				}
				break;
			case ("show", 1):
				Show();
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	private static void Tap()
	{
		Engine.Frame();
		Engine.Press(false);
	}

	private static float Number(string word)
	{
		// Invariant culture makes "0.5" parse whatever the machine's locale is. Text that is not a
		// number throws.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	private static void Show()
	{
		// Only objects active in their hierarchy are listed. Each line gives the name, world
		// position and scale. A renderer adds on or off, its texture name and any non-zero texture
		// offset, and a GUIText adds its text in quotes.
		foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
		{
			string line = o.name + " " + o.transform.position + " scale " + o.transform.localScale;
			Renderer r = o.GetComponent<Renderer>();
			if (r != null)
			{
				line += r.enabled ? " on" : " off";
				line += r.material.mainTexture != null ? " texture " + r.material.mainTexture.name : "";
				line += r.material.mainTextureOffset.x != 0 || r.material.mainTextureOffset.y != 0 ? " offset " + r.material.mainTextureOffset : "";
			}
			GUIText text = o.GetComponent<GUIText>();
			Console.WriteLine(text != null ? line + " \"" + text.text + "\"" : line);
		}
	}

	/// <summary>
	/// x and y are local to the parent, and width and height become the local scale.
	/// </summary>
	private static GameObject Make(string name, float x, float y, float width, float height, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3(x, y, 0);
		o.transform.localScale = new Vector3(width, height, 1);
		return o;
	}

	/// <summary>
	/// The collider has no size of its own: Engine.Collide takes the local scale as the box.
	/// </summary>
	private static GameObject Box(string name, float x, float y, float width, float height)
	{
		GameObject o = Make(name, x, y, width, height);
		o.AddComponent<BoxCollider>();
		return o;
	}

	/// <summary>
	/// A null texture gives a Material with no mainTexture.
	/// </summary>
	private static MeshRenderer Mesh(GameObject o, string texture)
	{
		MeshRenderer r = o.AddComponent<MeshRenderer>();
		r.material = new Material { mainTexture = texture == null ? null : new Texture { name = texture } };
		return r;
	}

	private static GUIText Text(string name, float y, string text = "")
	{
		GUIText t = Make(name, 0, y, 1, 1).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	// An orthographic camera of size 640 at the origin: a world unit is a screen pixel.
	private static void AddCamera()
	{
		// With the default 800 by 1280 screen, ScreenPointToRay scales by 640 * 2 / 1280 = 1 and
		// shifts by half the screen, so screen point (400, 640) lands on world (0, 0).
		new GameObject("Camera").AddComponent<Camera>().orthographicSize = 640;
	}

	private static void Menu()
	{
		AddCamera();
		Box("Play", 0, 200, 300, 80).AddComponent<Play>();
		Box("Scores", 0, 80, 300, 80).AddComponent<Scores>();
		GameObject moreGames = Box("MoreGamesButton", 0, -40, 300, 80);
		moreGames.AddComponent<MoreGamesButton>();
		moreGames.AddComponent<MoreGamesLauncher>();
		Box("Gatwin", 0, -160, 300, 80).AddComponent<Gatwin>();
		new GameObject("MoreGames").AddComponent<MoreGames>();
		Text("LastTime", 500).gameObject.AddComponent<lastTime>();
		Text("Record", 440).gameObject.AddComponent<@record>();
		new GameObject("GameCenter").AddComponent<GameCenter>();
	}

	private static void Loading()
	{
		AddCamera();
		new GameObject("Loading").AddComponent<loading>();
	}

	/// <summary>
	/// The texture is named after the object. The Rigidbody is not kinematic, so Collide counts the
	/// body as moving and sends OnCollisionEnter for its overlaps.
	/// </summary>
	private static GameObject Body(string name, string tag, float x, float y, float size)
	{
		GameObject o = Box(name, x, y, size, size);
		o.tag = tag;
		Mesh(o, name);
		o.AddComponent<Rigidbody>();
		return o;
	}

	private static GameObject Foe(string name, float x, float y, float dx, float dy, float speed, GameObject explosion)
	{
		// Enemies are 30-pixel squares tagged "Enemy". dx and dy are stored as given, without
		// normalizing.
		GameObject o = Body(name, "Enemy", x, y, 30);
		Enemy enemy = o.AddComponent<Enemy>();
		enemy.direction = new Vector3(dx, dy, 0);
		enemy.speed = speed;
		enemy.Explosion = explosion;
		return o;
	}

	private static void Egg(float xMin, float xMax, float yMin, float yMax, GameObject rojo, GameObject azul)
	{
		GameObject egg = Make("Huevo", 0, 0, 40, 50);
		Mesh(egg, null);
		egg.AddComponent<AudioSource>();
		huevos h = egg.AddComponent<huevos>();
		h.TexturaEntero = new Texture { name = "HuevoEntero" };
		h.TexturaCascado = new Texture { name = "HuevoCascado" };
		h.TexturaAbierto = new Texture { name = "HuevoAbierto" };
		// In this stub a child's world position is the parent's position plus the parent's scale
		// times the local position. Local y -0.3 on a 50-high egg therefore puts the shell 15
		// pixels below the egg's centre.
		h.cascaron = Mesh(Make("Cascaron", 0, -0.3f, 1, 0.4f, egg), "Cascaron");
		h.posicionNacimiento = Make("Nacimiento", 0, 0, 1, 1, egg).transform;
		h.sonidoCrack = new AudioClip { name = "crack" };
		h.enemigoRojo = rojo;
		h.enemigoAzul = azul;
		h.TiempoEsperaMIN = 2;
		h.TiempoEsperaMAX = 6;
		h.xMIN = xMin;
		h.xMAX = xMax;
		h.yMIN = yMin;
		h.yMAX = yMax;
		Make("HuevoEye", 0, 0, 0.2f, 0.2f, egg).AddComponent<eyesHuevo>();
	}

	// The play area lies inside four walls, 720 by 1200 pixels; the markers keep the player 30 pixels
	// from them.
	private static void Juego()
	{
		AddCamera();
		// 800 by 1280 is the whole screen at this camera's one pixel per unit.
		GameObject background = Make("Background", 0, 0, 800, 1280);
		Mesh(background, "Fondo");
		background.AddComponent<ShiftTexture>().damping = 0.1f;
		// A wall 40 wide at x = -380 has its inner edge at -360, and the other three walls mirror
		// this.
		Box("WallLeft", -380, 0, 40, 1280);
		Box("WallRight", 380, 0, 40, 1280);
		Box("WallTop", 0, 620, 800, 40);
		Box("WallBottom", 0, -620, 800, 40);
		EasyMobileJoystick pad = new GameObject("Joystick").AddComponent<EasyMobileJoystick>();
		// These are screen pixels. A press at (480, 260) is (80, 60) from the centre, which the
		// joystick's position turns into (0.8, 0.6).
		pad.centre = new Vector2(400, 200);
		pad.radius = 100;
		GameObject player = Body("Player", "Player", 0, -200, 60);
		MouseMovement movement = player.AddComponent<MouseMovement>();
		movement.speed = 300;
		movement.moveTouchPad = pad;
		movement.IzqXPos = Make("IzqXPos", -330, 0, 1, 1).transform;
		movement.DchXPos = Make("DchXPos", 330, 0, 1, 1).transform;
		movement.ArribaPos = Make("ArribaPos", 0, 570, 1, 1).transform;
		movement.AbajoPos = Make("AbajoPos", 0, -570, 1, 1).transform;
		Make("PlayerEye", 0, 0.1f, 0.2f, 0.2f, player).AddComponent<eyesPlayer>();
		GUIText hint = Text("HintText", 0, "TAP TO START");
		// Prefab takes the object out of the scene, so it gets no frames or collisions. The Mesh
		// added afterwards is still on it and is copied by Instantiate.
		GameObject explosion = Engine.Prefab(Make("Explosion", 0, 0, 100, 100));
		Mesh(explosion, "Explosion");
		GameObject enemigo1 = Foe("Enemigo1", 0, 300, 1, 0.7f, 4, explosion);
		enemigo1.GetComponent<Enemy>().EnemigoInicial = true;
		enemigo1.GetComponent<Enemy>().HintText = hint.gameObject;
		movement.Enemigo1 = enemigo1;
		Text("Timer", 600).gameObject.AddComponent<Timer>();
		// Foe builds these in the scene, and Prefab then takes them out as originals for the eggs'
		// copies.
		GameObject rojo = Engine.Prefab(Foe("EnemigoRojo", 0, 0, -1, 0.6f, 3, explosion));
		GameObject azul = Engine.Prefab(Foe("EnemigoAzul", 0, 0, 0.5f, -1, 5, explosion));
		Egg(-300, -100, 100, 500, rojo, azul);
		Egg(100, 300, -500, -100, rojo, azul);
	}
}
