/*
 * Test base class that builds a small game level for each test from an empty scene. Its
 * constructor calls Engine.Reset and clears the static flags and level counters that game classes
 * share, and Dispose resets the engine again. Because this state is static, the assembly turns off
 * parallel test runs. Helpers create named, tagged objects and colliders, add components, and can
 * set a private field. BuildLevel then wires the player, camera rig, neighbour, HUD panels and
 * manager to one another, and BuildHideSpot adds a hide spot that uses the HUD and hide button it
 * made.
 */
using System;
using System.Reflection;
using JoyStickNew;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and builds the objects that a level would hold.
public abstract class SceneTest : IDisposable
{
	/// <summary>
	/// Filled by BuildLevel; they stay null in tests that never call it.
	/// </summary>
	protected GameObject player, camRig, neighbour, hideButton;
	protected HUD hud;
	protected GameManagerScript manager;
	protected SoundManager sounds;

	protected SceneTest()
	{
		Engine.Reset();
		// Every test starts on level 1 of episode 1.
		Constant.CurrLevel = Constant.CurrEP = 1;
		Constant.ReplayLevel = 0;
		AlertComponent.hidePlayer = DetectionSound.hidePlayer = false;
		Prime31.Store.paid = false;
	}

	public void Dispose() => Engine.Reset();

	/// <summary>
	/// The parent is set before the position, so `at` is relative to the parent. The object is
	/// activated or hidden last, after its name, tag and place are set.
	/// </summary>
	protected static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null, bool active = true, Vector3 at = default)
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.SetParent(parent.transform);
		go.transform.localPosition = at;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Components added to an inactive object don't run Awake or OnEnable until it is activated, so
	/// fields set in between are already in place.
	/// </summary>
	protected static GameObject Hidden(string name, GameObject parent = null) => Obj(name, parent: parent, active: false);

	protected static T Add<T>(string name, Action<T> set = null) where T : Component => Add(Obj(name), set);

	protected static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		var c = go.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	// A private serialized field, as the scene sets it.
	protected static T Set<T>(T target, string field, object value)
	{
		typeof(T).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
		return target;
	}

	/// <summary>
	/// A cube with edges `size` long, centred on the object.
	/// </summary>
	protected static BoxCollider Box(GameObject go, bool trigger = false, float size = 1) =>
		Add<BoxCollider>(go, b => { b.isTrigger = trigger; b.size = new Vector3(size, size, size); });

	// A trigger box.
	protected static GameObject Zone(string name, Vector3 at = default, float size = 1, string tag = "Untagged")
	{
		var go = Obj(name, tag, at: at);
		Box(go, true, size);
		return go;
	}

	// A solid box.
	protected static GameObject Body(string name, string tag = "Untagged", Vector3 at = default)
	{
		var go = Obj(name, tag, at: at);
		Box(go);
		return go;
	}

	// Moves the object and lets the physics see it there.
	protected static void MoveTo(GameObject go, Vector3 position)
	{
		go.transform.position = position;
		Engine.Run(0.1f);
	}

	/// <summary>
	/// Reads the integer parameter "State" from the component's Animator and throws if there is
	/// none.
	/// </summary>
	protected static int State(Component c) => c.GetComponent<Animator>().GetInteger("State");

	protected static AudioSource Sound(string name = "Sound") => Add<AudioSource>(Obj(name));

	/// <summary>
	/// A trigger zone tagged as a way point, with agent speed 5 and the given wait time.
	/// </summary>
	protected static WayPoint Point(Vector3 at, float wait = 0) =>
		Add<WayPoint>(Zone("WayPoint", at, tag: Constant.TAG.WAY_POINT), w => { w.waitTime = wait; w.navAgentSpeed = 5; });

	protected static LevelSpawner Spawner(GameObject scaryChild = null)
	{
		var go = Hidden("LevelSpawner");
		// The three levels are assigned before the spawner is activated, so they are in place when
		// it wakes.
		var spawner = Add<LevelSpawner>(go, s => s.levels = new[] { Hidden("Level1"), Hidden("Level2"), Hidden("Level3") });
		spawner.scaryChild = scaryChild;
		go.SetActive(true);
		return spawner;
	}

	protected bool Won => hud.levelWinPanel.activeSelf;

	// A HUD with its panels, a manager, the player with his camera and the neighbour.
	protected void BuildLevel()
	{
		player = Body("Player", "Player");
		Add<Controller3DExample>(player);
		var controller = Add<PlayerController>(player);
		// The rig sits 2 units above the player and moves with him, and its small box gives it a
		// collider of its own.
		camRig = Obj("CamRig", Constant.TAG.PLAYER_CAM, player, at: new Vector3(0, 2, 0));
		Box(camRig, size: 0.5f);
		Add<Camera>(Obj("Main Camera", "MainCamera", camRig));
		controller.myCameraFollowExample = Add<CameraFollowExample>(camRig);

		// The neighbour starts 20 units from the player. It stays inactive until its animator,
		// alert and agent components are all added, and only then wakes.
		neighbour = Obj("Neighbour", "Enemy", active: false, at: new Vector3(20, 0, 0));
		Box(neighbour);
		Add<Animator>(neighbour);
		Add<EnemyAnimationController>(neighbour);
		Add<AlertComponent>(neighbour);
		Add<NavMeshAgent>(neighbour);
		neighbour.SetActive(true);

		var h = Obj("HUD", "HUD");
		// Panels become children of the HUD object. `shown` sets whether a panel starts active.
		GameObject Panel(string name, bool shown = true) => Obj(name, parent: h, active: shown);
		Add<AudioSource>(h);
		hud = Add<HUD>(h, x =>
		{
			// The player controller and the HUD both get the same joystick panel.
			x.joyStick = controller.myCNControl = Panel("JoyStick");
			x.ShowObjectivebtn = Panel("Objective");
			x.HUDITems = Panel("Items");
			x.Hintbar = Panel("Hintbar");
			x.levelWinPanel = Panel("LevelWin", false);
			x.hideTutorialPanel = Panel("HideTutorial");
			x.unHideTutorialPanel = Panel("UnHideTutorial", false);
			x.pauseBtn = Panel("PauseBtn", false);
			x.hintmanager = Add<HintManager>(Obj("Hints", Constant.TAG.HINT, h), m =>
			{
				m.TutorialHint = Panel("TutorialHint", false);
				m.instructionBar = Panel("InstructionBar", false);
			});
			x.pauseScreen = Add<PauseScreen>(Panel("PauseScreen", false), p =>
			{
				p.hintModule = x.Hintbar;
				p.hudItem = x.HUDITems;
				p.joystick = x.joyStick;
				p.waitBG = Panel("WaitBG", false);
			});
		});
		// The manager adds an Image to this button below, so it can swap the hide and unhide
		// sprites.
		hideButton = Panel("HideBtn", false);

		var m = Obj("Manager", "Manager");
		sounds = Add<SoundManager>(m, s => s.effects = new[] { Sound("Hide"), Sound("Running") });
		manager = Add<GameManagerScript>(m, g =>
		{
			g.player = player;
			g.neighbor = neighbour;
			g.HUD = h;
			g.joyStick = hud.joyStick;
			g.hideBtn = Add<Image>(hideButton);
			g.hide = new Sprite();
			g.unHide = new Sprite();
		});
	}

	// A hide spot at x = 3 with its hiding place at x = 5.
	protected PlayerCheck BuildHideSpot() => Add<PlayerCheck>(Zone("HideSpot", new Vector3(3, 0, 0), 2), p =>
	{
		p.hideBtn = hideButton;
		p.hidePos = Obj("HidePos", at: new Vector3(5, 2, 0)).transform;
		p.TutorialPanel = hud.hideTutorialPanel;
	});
}
