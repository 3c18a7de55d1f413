/*
 * Builds the scene by making each object with Make, adding scripts through Script so their empty
 * asset fields get named placeholders, and then wiring the references between them: start camera
 * to marble and spawn point, manager to joysticks and checkpoint. Engine.Reset empties
 * Application.levels and the scene, so a Level has to be built after any Reset. Once built, the
 * host drives play with Enter for trigger contacts and Click for GUI presses.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine's scene for one level, built in code with the objects, tags and inspector values
/// that the level's scene holds. Textures, clips, skins and materials are blank placeholders named
/// after the field they fill.
/// </summary>
public class Level
{
	/// <summary>
	/// Sits at index 2 of Application.levels, so Application.loadedLevel reads 2. It is also paired
	/// with "firststeps-board" in the leaderboard lists.
	/// </summary>
	public const string Name = "FirstSteps";
	/// <summary>
	/// Each of these is also in GameObject.scene, because the GameObject constructor adds it there.
	/// </summary>
	public readonly GameObject controller, memory, openfeint, startCam, mainCam, marble, joysticks, checkpoint, killZone, floor, door;
	public readonly GameObject[] orbs = new GameObject[3];
	public readonly MDGameManager manager;
	public readonly PlayerControl player;

	public Level()
	{
		// Application.loadedLevel is Array.IndexOf over this list, so the order matters.
		Application.levels = new[] { "MDMenu", "Tutorial", Name, "Rats Nest" };
		Application.loadedLevelName = Name;

		controller = Make("GameController", "GameController", Vector3.zero);
		manager = Script<MDGameManager>(controller);
		Script<Stopwatch>(controller).watch_type = WatchType.STOPWATCH;
		controller.AddComponent<AudioSource>();

		memory = Make("MemoryManager", "MemoryManager", Vector3.zero);
		memory.AddComponent<MemoryManager>();

		openfeint = Make("Openfeint", "Openfeint", Vector3.zero);
		OpenFeintManager leaderboards = openfeint.AddComponent<OpenFeintManager>();
		leaderboards.levelNames = new[] { "Tutorial", Name };
		leaderboards.leaderboardIds = new[] { "tutorial-board", "firststeps-board" };

		GameObject spawnParticle = Make("SpawnParticle", "Respawn", Vector3.zero);
		startCam = Make("StartCam", "StartCam", new Vector3(0, 20, -20));
		startCam.AddComponent<Camera>();
		LevelStartScript start = Script<LevelStartScript>(startCam);
		start.StartPosition = new Vector3(0, 1, 0);
		start.spawnParticle = spawnParticle.transform;
		start.MarbleSkins = new[] { Blank<Texture2D>("MarbleSkin0"), Blank<Texture2D>("MarbleSkin1") };

		mainCam = Make("MainCamera", "MainCamera", Vector3.zero);
		// Camera.main returns only an enabled camera, so it is null until a script turns this
		// camera on.
		mainCam.AddComponent<Camera>().enabled = false;
		Script<ZLMouseOrbit2>(mainCam);

		// Starts at (0, -50, 0) with all three position axes frozen; the start script receives
		// this object as NormalMarble below.
		marble = Make("NormalPlayer", "NormalPlayer", new Vector3(0, -50, 0));
		marble.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
		marble.AddComponent<AudioSource>();
		marble.AddComponent<MeshRenderer>();
		player = Script<PlayerControl>(marble);
		player.moveSpeed = 20;
		player.jumpSpeed = 8;
		start.NormalMarble = marble.transform;

		joysticks = Make("Joysticks", "Untagged", Vector3.zero);
		manager.joystickControls = joysticks.transform;
		// In touch coordinates (y from the bottom), the first area covers x 20 to 220 and the
		// second x 580 to 780, both y 20 to 220. The parent setter appends children in order, so
		// GetChild(0) is the left stick and GetChild(1) the right.
		foreach (Rect area in new[] { new Rect(20, 20, 200, 200), new Rect(580, 20, 200, 200) })
		{
			GameObject stick = Make("Joystick", "Untagged", Vector3.zero);
			stick.transform.parent = joysticks.transform;
			Script<MDJoystick>(stick).area = area;
		}

		// With i = 0, 1, 2 the orbs sit at z = 5, 10 and 15, all tagged Coin.
		for (int i = 0; i < orbs.Length; i++)
			orbs[i] = Make("Orb", "Coin", new Vector3(0, 1, 5 + 5 * i));
		checkpoint = Make("Checkpoint", "Checkpoint", new Vector3(0, 0, 8));
		checkpoint.AddComponent<MeshRenderer>();
		Script<Checkpoint>(checkpoint).checkpointActive = true;
		// The checkpoint at z 8 is the manager's only checkpoint.
		manager.checkpoints = new[] { checkpoint.transform };
		killZone = Make("KillZone", "Destroy", new Vector3(0, -10, 0));
		floor = Make("Floor", "Floor", Vector3.zero);
		door = Make("Finish", "Finish", new Vector3(0, 1, 25));
		Script<Door>(door);
	}

	/// <summary>
	/// Every object gets a Collider, so Enter can hand each side a non-null collider. The
	/// GameObject constructor has already put the object in the scene.
	/// </summary>
	public static GameObject Make(string name, string tag, Vector3 position)
	{
		GameObject made = new GameObject(name) { tag = tag };
		made.transform.position = position;
		made.AddComponent<Collider>();
		return made;
	}

	// Adds a script with blank placeholders in its empty asset fields.
	public static T Script<T>(GameObject owner) where T : MonoBehaviour, new()
	{
		T script = owner.AddComponent<T>();
		// GetFields() returns public fields only. Fields typed as a Component (Transform, for
		// example) stay null so the constructor can wire them. A field already set by its
		// initialiser keeps its value. IsSubclassOf excludes the base type itself, so a field
		// typed exactly UnityEngine.Object is not filled.
		foreach (FieldInfo field in typeof(T).GetFields())
			if (field.GetValue(script) == null && field.FieldType.IsSubclassOf(typeof(UnityEngine.Object)) && !field.FieldType.IsSubclassOf(typeof(Component)))
				field.SetValue(script, Blank(field.FieldType, field.Name));
		return script;
	}

	public static T Blank<T>(string name) where T : UnityEngine.Object => (T)Blank(typeof(T), name);
	private static UnityEngine.Object Blank(Type type, string name)
	{
		// Needs a public parameterless constructor on the type.
		UnityEngine.Object blank = (UnityEngine.Object)Activator.CreateInstance(type);
		blank.name = name;
		return blank;
	}

	// The physics engine's trigger message, to each side's scripts.
	public void Enter(GameObject other)
	{
		// The marble's scripts receive the message first, then the other object's. SendMessage
		// does not check whether a script is enabled or its object active.
		marble.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
		other.SendMessage("OnTriggerEnter", marble.GetComponent<Collider>());
	}

	// A click at a point of the 800x480 screen (y from the top), then the frame that takes it.
	public static void Click(float x, float y)
	{
		// During OnGUI, the first Button whose rect holds the point takes the click. RunFrame
		// clears the click at the end of the frame, so a click that no button takes is lost.
		GUI.click = new Vector2(x, y);
		Engine.RunFrame();
	}
}
