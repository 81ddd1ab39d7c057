// The host's part (Unity's, in the game): builds the objects of one game-play level as its scene
// would hold them, then plays it through the engine stand-in and prints what the scripts did.
using System;
using JoyStickNew;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Creates an object that starts active, parents it, places it, and gives it a cube BoxCollider
    /// of edge box (a trigger if asked) when box is above 0. Only then does it apply active, so a
    /// false value takes effect after setup.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", Transform parent = null, Vector3 at = default, bool active = true, float box = 0, bool trigger = false)
    {
        var go = new GameObject(name) { tag = tag };
        // Parenting comes before the position, so at is taken relative to the parent: CamRig's (0,
        // 2, 0) puts it two units above the player.
        go.transform.SetParent(parent);
        go.transform.localPosition = at;
        if (box > 0)
        {
            var collider = go.AddComponent<BoxCollider>();
            collider.size = new Vector3(box, box, box);
            collider.isTrigger = trigger;
        }
        go.SetActive(active);
        return go;
    }

    static int Main()
    {
        // Clears every object, pending call, clock, input and PlayerPrefs value, so the level
        // starts from an empty scene at time 0.
        Engine.Reset();
        var player = Make("Player", Constant.TAG.PLAYER, box: 1);
        var controller = player.AddComponent<Controller3DExample>();
        player.AddComponent<PlayerController>();
        var camRig = Make("CamRig", Constant.TAG.PLAYER_CAM, player.transform, new Vector3(0, 2, 0), box: 0.5f);
        Make("Main Camera", "MainCamera", camRig.transform).AddComponent<Camera>();

        var hudObject = Make("HUD", Constant.TAG.HUD);
        hudObject.AddComponent<AudioSource>();
        var hud = hudObject.AddComponent<HUD>();
        hud.joyStick = Make("JoyStick", parent: hudObject.transform);
        hud.ShowObjectivebtn = Make("Objective", parent: hudObject.transform);
        hud.HUDITems = Make("Items", parent: hudObject.transform);
        hud.Hintbar = Make("Hintbar", parent: hudObject.transform);
        // Kept inactive; the final walk loop and the exit code both read its activeSelf.
        hud.levelWinPanel = Make("LevelWin", parent: hudObject.transform, active: false);
        // The same inactive button goes to the hide spot and, through its Image, to the manager;
        // its activeSelf is printed after the walk.
        var hideButton = Make("HideBtn", parent: hudObject.transform, active: false);
        var pauseObject = Make("PauseScreen", parent: hudObject.transform, active: false);
        hud.pauseScreen = pauseObject.AddComponent<PauseScreen>();
        // The pause screen gets the very objects the HUD holds, not copies.
        hud.pauseScreen.hudItem = hud.HUDITems;
        hud.pauseScreen.hintModule = hud.Hintbar;
        hud.pauseScreen.joystick = hud.joyStick;

        var managerObject = Make("Manager", Constant.TAG.MANAGER);
        var sounds = managerObject.AddComponent<SoundManager>();
        sounds.effects = new[] { Make("HideSound").AddComponent<AudioSource>(), Make("RunSound").AddComponent<AudioSource>() };
        // Added while Manager is active, so its Awake and OnEnable run here, before the fields
        // below are set; its Start waits for the first Engine step.
        var manager = managerObject.AddComponent<GameManagerScript>();

        // Created inactive so its scripts get Awake and OnEnable only when it is activated, after
        // its route and the manager's fields are in place.
        var neighbour = Make("Neighbour", Constant.TAG.ENEMY, at: new Vector3(-20, 0, 10), active: false, box: 1);
        neighbour.AddComponent<NavMeshAgent>();
        neighbour.AddComponent<Animator>();
        neighbour.AddComponent<EnemyAnimationController>();
        neighbour.AddComponent<AlertComponent>();
        var route = neighbour.AddComponent<WayPointMovement>();
        var points = new[] { new Vector3(-20, 0, 14), new Vector3(-16, 0, 10), new Vector3(-12, 0, 14) };
        // One waypoint per point, each a tagged trigger box of edge 1 with waitTime 1.
        route.wayPointsData = new WayPoint[points.Length];
        for (int i = 0; i < points.Length; i++)
        {
            route.wayPointsData[i] = Make("WayPoint" + (i + 1), Constant.TAG.WAY_POINT, at: points[i], box: 1, trigger: true).AddComponent<WayPoint>();
            route.wayPointsData[i].waitTime = 1;
        }
        route.OnWayPointReached += () => Console.WriteLine("The neighbour reached a waypoint, at " + neighbour.transform.position);

        manager.player = player;
        manager.neighbor = neighbour;
        manager.HUD = hudObject;
        manager.joyStick = hud.joyStick;
        manager.hideBtn = hideButton.AddComponent<Image>();
        manager.hide = new Sprite();
        manager.unHide = new Sprite();

        var spot = Make("HideSpot", at: new Vector3(3, 0, 0), box: 2, trigger: true).AddComponent<PlayerCheck>();
        spot.hideBtn = hideButton;
        spot.hidePos = Make("HidePos", at: new Vector3(5, 2, 0)).transform;
        var key = Make("Key", at: new Vector3(3, 0, 6)).AddComponent<Collectable>();
        key.ObjectID = 1;
        Make("CheckPoint", at: new Vector3(3, 0, 12), box: 2, trigger: true).AddComponent<CheckPoint>();
        neighbour.SetActive(true);
        // Half a second is 30 frames of 1/60 s.
        Engine.Run(0.5f);

        Console.WriteLine("The player walks to the hide spot.");
        // The axis holds until it is set again, so frames step one at a time until the player's x
        // reaches 3.
        Engine.SetAxis("Horizontal", 1);
        while (player.transform.position.x < 3) Engine.Step(1f / 60);
        Engine.SetAxis("Horizontal", 0);
        Engine.Run(0.1f);
        Console.WriteLine("Hide button shown: " + hideButton.activeSelf);

        manager.HidePlayer();
        Engine.Run(3);
        Console.WriteLine("Hidden, camera at " + camRig.transform.position + ", walking speed " + controller.movementSpeed);
        Engine.Run(12);

        manager.HidePlayer();
        Engine.Run(6);
        Console.WriteLine("Unhidden, camera at " + camRig.transform.position + ", walking speed " + controller.movementSpeed);

        // The key is down for just the next Step, which clears it at the end of the frame.
        Engine.PressKey(KeyCode.Escape);
        Engine.Step(1f / 60);
        Console.WriteLine("Escape: pause screen shown " + pauseObject.activeSelf + ", time scale " + Time.timeScale);
        hud.pauseScreen.OnResumePressed();
        Console.WriteLine("Resume: time scale " + Time.timeScale);

        // Collection is triggered by a direct call, with no contact with the player.
        key.onCollection();
        Console.WriteLine("Key taken: keys held 0 " + manager.hasKey(0) + ", 1 " + manager.hasKey(1));

        Console.WriteLine("The player walks to the check point.");
        // Horizontal was set back to 0, so only Vertical drives the player now.
        Engine.SetAxis("Vertical", 1);
        // At most 600 frames, 10 seconds at 60 frames per second, ending early once the win panel
        // shows.
        for (int i = 0; i < 600 && !hud.levelWinPanel.activeSelf; i++) Engine.Step(1f / 60);
        Console.WriteLine("Win panel shown: " + hud.levelWinPanel.activeSelf);
        // Exit code 0 when the win panel is shown, 1 otherwise.
        return hud.levelWinPanel.activeSelf ? 0 : 1;
    }
}
