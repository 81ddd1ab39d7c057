using System;
using JoyStickNew;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and builds the objects that a level would hold.
public abstract class SceneTest : IDisposable
{
    protected GameObject player, camRig, neighbour, hideButton, music;
    protected HUD hud;
    protected GameManagerScript manager;
    protected SoundManager sounds;

    protected SceneTest()
    {
        Engine.Reset();
        Constant.CurrLevel = Constant.CurrEP = 1;
        Constant.ReplayLevel = 0;
        AlertComponent.hidePlayer = DetectionSound.hidePlayer = false;
        Prime31.Store.paid = false;
    }

    public void Dispose() => Engine.Reset();

    protected static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null, bool active = true, Vector3 at = default)
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = at;
        go.SetActive(active);
        return go;
    }

    protected static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        var c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    protected static BoxCollider Box(GameObject go, bool trigger = false, float size = 1) =>
        Add<BoxCollider>(go, b => { b.isTrigger = trigger; b.size = new Vector3(size, size, size); });

    protected static AudioSource Sound(string name = "Sound") => Add<AudioSource>(Obj(name));

    // A HUD with its panels, a manager, the player with his camera and the neighbour.
    protected void BuildLevel()
    {
        music = Obj("Music", "BGsound");
        Add<AudioSource>(music).Play();
        player = Obj("Player", "Player");
        Box(player);
        Add<Controller3DExample>(player);
        var controller = Add<PlayerController>(player);
        camRig = Obj("CamRig", Constant.TAG.PLAYER_CAM, player, at: new Vector3(0, 2, 0));
        Box(camRig, size: 0.5f);
        Add<Camera>(Obj("Main Camera", "MainCamera", camRig));
        controller.myCameraFollowExample = Add<CameraFollowExample>(camRig);

        neighbour = Obj("Neighbour", "Enemy", active: false, at: new Vector3(20, 0, 0));
        Box(neighbour);
        Add<Animator>(neighbour);
        Add<EnemyAnimationController>(neighbour);
        Add<AlertComponent>(neighbour);
        Add<NavMeshAgent>(neighbour);
        neighbour.SetActive(true);

        var h = Obj("HUD", "HUD");
        Add<AudioSource>(h);
        hud = Add<HUD>(h, x =>
        {
            x.joyStick = Obj("JoyStick", parent: h);
            x.ShowObjectivebtn = Obj("Objective", parent: h);
            x.HUDITems = Obj("Items", parent: h);
            x.Hintbar = Obj("Hintbar", parent: h);
            x.levelWinPanel = Obj("LevelWin", parent: h, active: false);
            x.hideTutorialPanel = Obj("HideTutorial", parent: h);
            x.unHideTutorialPanel = Obj("UnHideTutorial", parent: h, active: false);
            x.pauseBtn = Obj("PauseBtn", parent: h, active: false);
            controller.myCNControl = x.joyStick;
            x.hintmanager = Add<HintManager>(Obj("Hints", Constant.TAG.HINT, h), m =>
            {
                m.TutorialHint = Obj("TutorialHint", parent: m.gameObject, active: false);
                m.instructionBar = Obj("InstructionBar", parent: m.gameObject, active: false);
            });
            var screen = Obj("PauseScreen", parent: h, active: false);
            x.pauseScreen = Add<PauseScreen>(screen, p =>
            {
                p.hintModule = x.Hintbar;
                p.hudItem = x.HUDITems;
                p.joystick = x.joyStick;
                p.waitBG = Obj("WaitBG", parent: h, active: false);
            });
        });
        hideButton = Obj("HideBtn", parent: h, active: false);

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

    protected bool Won => hud.levelWinPanel.activeSelf;

    protected static WayPoint Point(Vector3 at, float wait = 0)
    {
        var go = Obj("WayPoint", Constant.TAG.WAY_POINT, at: at);
        Box(go, true);
        return Add<WayPoint>(go, w => { w.waitTime = wait; w.navAgentSpeed = 5; });
    }

    protected static LevelSpawner Spawner(GameObject scaryChild = null)
    {
        var go = Obj("LevelSpawner", active: false);
        var spawner = Add<LevelSpawner>(go, s => s.levels = new[] { Obj("Level1", active: false), Obj("Level2", active: false), Obj("Level3", active: false) });
        spawner.scaryChild = scaryChild;
        go.SetActive(true);
        return spawner;
    }

    // A hide spot at x = 3 with its hiding place at x = 5.
    protected PlayerCheck BuildHideSpot()
    {
        var spot = Obj("HideSpot", at: new Vector3(3, 0, 0));
        Box(spot, true, 2);
        return Add<PlayerCheck>(spot, p =>
        {
            p.hideBtn = hideButton;
            p.hidePos = Obj("HidePos", at: new Vector3(5, 2, 0)).transform;
            p.TutorialPanel = hud.hideTutorialPanel;
        });
    }
}
