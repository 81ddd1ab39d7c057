/*
 * Scene tests that build small Unity scenes with the SceneTest helpers, drive them through
 * Engine.Run or Engine.Step, and assert the state that each timed reaction leaves behind. Each
 * test places objects, wires the component under test through an initializer lambda or Set, and
 * then triggers it by moving a body into a zone, sending a message, activating an object or
 * calling a public method. Assertions come after chosen run lengths, so each check falls just
 * before or just after a delay in the code under test. Constant.CurrLevel and Constant.CurrEP are
 * static and shared, so tests that depend on them set them first.
 */
using System.Linq;
using JoyStickNew;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every test relies on the SceneTest base for scene building and for the neighbour, player, hud,
/// camRig and Won members.
/// </summary>
public class PrankCinematicDoorAndSoundTests : SceneTest
{
	/// <summary>
	/// Both animators start disabled so that enabling them proves the props reacted. The second
	/// OnBecameVisible leaves the animator off, so each prop reacts only once. The son's reply is
	/// still silent at 2.9 s and playing at 3.1 s, which places its delay near 3 seconds.
	/// </summary>
	[Fact]
	public void SeenPropsReactOnce()
	{
		var prop = Add<PlayAnimOnVisible>("Prop", p => { p.myAnim = Add<Animator>(p.gameObject); p.mySound = Sound(); });
		var reply = Sound("Reply");
		var son = Set(Add<Level1PlayAnimOnvisible>("Son", p => { p.myAnim = Add<Animator>(p.gameObject); p.mySound = Sound(); }), "sonReply", reply);
		var apple = Add<OnVisibleApple>("Apple", a => a.audio = Sound());
		prop.myAnim.enabled = son.myAnim.enabled = false;
		foreach (var seen in new ActionOnVisible[] { prop, son, apple }) seen.gameObject.SendMessage("OnBecameVisible");
		Assert.True(prop.myAnim.enabled && prop.mySound.isPlaying && son.myAnim.enabled && apple.audio.isPlaying);
		prop.myAnim.enabled = false;
		prop.gameObject.SendMessage("OnBecameVisible");
		Assert.False(prop.myAnim.enabled);
		Engine.Run(2.9f);
		Assert.False(reply.isPlaying);
		Engine.Run(0.2f);
		Assert.True(reply.isPlaying);
	}

	/// <summary>
	/// The prank zone stays inactive while its components are wired and is only then switched on.
	/// When the neighbour enters it, the reaction sound plays, the joystick hides, the secondary
	/// camera widens to full width 1 and the neighbour turns Angry. The dialogue follows 1 s later,
	/// and the win comes once Anim_time (3 s) has passed. Calling OnInteraction again does not
	/// replay the sound, and a fire zone later scares the neighbour.
	/// </summary>
	[Fact]
	public void APrankAngersTheNeighbourOnceAndWinsLater()
	{
		Constant.CurrLevel = 2;
		BuildLevel();
		var secondary = Add<Camera>(Obj("SecondaryCam", "SecondaryCamera"), c => c.rect = new Rect(0, 0, 0.3f, 0.3f));
		Add<SecondaryCam>(secondary.gameObject);
		var prank = Zone("Prank", new Vector3(20, 0, 5));
		prank.SetActive(false);
		Add<AngryAnimation>(prank).enabled = false;
		var reaction = Add<VandalizeReaction>(prank, v => { v.vandalizeReact = Sound(); v.dialogue = Sound(); v.Anim_time = 3; });
		prank.SetActive(true);
		MoveTo(neighbour, prank.transform.position);
		Assert.True(reaction.vandalizeReact.isPlaying && !hud.joyStick.activeSelf && secondary.rect.width == 1);
		Assert.Equal((int)Enemy_States.Angry, State(neighbour.transform));
		Engine.Run(1);
		Assert.True(reaction.dialogue.isPlaying && !Won);
		Engine.Run(2);
		Assert.True(Won);
		reaction.vandalizeReact.Stop();
		reaction.OnInteraction();
		Assert.False(reaction.vandalizeReact.isPlaying);
		Add<BurningEffect>(Zone("Fire", new Vector3(20, 0, -5)));
		MoveTo(neighbour, new Vector3(20, 0, -5));
		Assert.Equal((int)Enemy_States.Scared, State(neighbour.transform));
	}

	/// <summary>
	/// The player entering the trigger starts the timeline at once and hides the HUD, but the
	/// cinematic camera only turns on after 1 s, when the fence goes away. At 4 s the donkey sound
	/// plays and the mesh takes the new material. At 5 s the level is won, both the trigger and the
	/// timeline are deactivated, and the player is placed at the After transform (7,0,7).
	/// </summary>
	[Fact]
	public void TheCinematicPlaysAndEndsTheLevel()
	{
		BuildLevel();
		var start = Add<StartCinematic>(Zone("CinematicTrigger", new Vector3(0, 0, 10)), c =>
		{
			c.cinematic = Hidden("Timeline");
			c.cam = Obj("CinematicCam");
			c.disableObj = Obj("Fence");
			c.playerChangedPos = Obj("After", at: new Vector3(7, 0, 7)).transform;
			c.donkeyMesh = Add<SkinnedMeshRenderer>("Donkey");
			c.donkeySound = Sound();
			c.zonkeyMaterial = new Material();
		});
		MoveTo(player, start.transform.position);
		Assert.True(start.cinematic.activeSelf && !start.cam.activeSelf && !hud.HUDITems.activeSelf && !hud.ShowObjectivebtn.activeSelf);
		Engine.Run(1);
		Assert.True(start.cam.activeSelf && !start.disableObj.activeSelf);
		Engine.Run(3);
		Assert.True(start.donkeySound.isPlaying && start.donkeyMesh.material == start.zonkeyMaterial && !Won);
		Engine.Run(1);
		Assert.True(Won && !start.gameObject.activeSelf && !start.cinematic.activeSelf);
		Assert.Equal(new Vector3(7, 0, 7), player.transform.position);
	}

	/// <summary>
	/// camFocusPoint and cameraResetPoint are one shared object, so moving the focus is visible
	/// through either field. The HUD hides within 0.1 s. At 1.1 s the tractor sound plays and the
	/// gate collider turns on, but the barn animator stays off. At 2.1 s the dad appears, the barn
	/// animates and the focus moves to DadFocus at (0,5,0). By 7.1 s the controls come back and the
	/// level parts replace the cinematic.
	/// </summary>
	[Fact]
	public void TheTractorCinematicShowsDadAndGivesTheControlsBack()
	{
		BuildLevel();
		var tractor = Hidden("Tractor");
		Add<NavMeshAgent>(tractor);
		Box(tractor);
		var ride = Add<TractorWayPointMovement>(tractor, t =>
		{
			t.wayPointsData = new[] { Point(new Vector3(0, 0, 4)) };
			t.SonDialogue = Sound();
			t.tractorSound = Sound();
			t.camFocusPoint = t.cameraResetPoint = Obj("Focus");
			t.myDad = Hidden("Dad");
			t.myDadFocusPoint = Obj("DadFocus", at: new Vector3(0, 5, 0));
			t.Cinematic = Obj("Cinematic");
			t.LevelParts = Hidden("LevelParts");
		});
		var gate = Box(Obj("Gate"));
		gate.enabled = false;
		var end = Add<TractorLevelEndCinematic>(Hidden("End"), c => { c.openDoorCollider = gate; c.anim = Add<Animator>("Barn"); });
		end.anim.enabled = false;
		tractor.SetActive(true);
		end.gameObject.SetActive(true);
		Engine.Run(0.1f);
		Assert.False(hud.joyStick.activeSelf || hud.Hintbar.activeSelf || hud.HUDITems.activeSelf);
		Engine.Run(1);
		Assert.True(ride.tractorSound.isPlaying && gate.enabled && !end.anim.enabled);
		Engine.Run(1);
		Assert.True(ride.SonDialogue.isPlaying && ride.myDad.activeSelf && end.anim.enabled);
		Assert.Equal(new Vector3(0, 5, 0), ride.camFocusPoint.transform.position);
		Engine.Run(5);
		Assert.True(hud.joyStick.activeSelf && hud.Hintbar.activeSelf && ride.LevelParts.activeSelf && !ride.Cinematic.activeSelf);
	}

	/// <summary>
	/// Builds an object whose Animator starts disabled, so a test can tell when the code under test
	/// switches the animator on.
	/// </summary>
	static GameObject Animated(string name, bool active = true)
	{
		var go = Obj(name, active: active);
		Add<Animator>(go).enabled = false;
		return go;
	}

	/// <summary>
	/// Several timed scripts run side by side and are checked at 0.1, 0.6, 1.15, 2.15, 3.15 and
	/// 5.15 seconds. Each assert sits just past one delay: the Hider is disabled after 1 s, the
	/// intro is destroyed after its time of 2 s, and the washer moves from dirty to clean cloth
	/// over several seconds. intro == null relies on Unity's overloaded equality, which treats
	/// destroyed components as null.
	/// </summary>
	[Fact]
	public void TimedCinematicsRunTheirSteps()
	{
		BuildLevel();
		var scaryChild = Hidden("ScaryChild");
		Spawner(scaryChild);
		hud.Hintbar.SetActive(false);
		var intro = Add<StartCinematicTime>("Intro", c => { c.mom = Hidden("Mom"); c.time = 2; });
		var hider = Hidden("Hider");
		Set(Add<DisableAfterTime>(hider), "disableTime", 1f);
		var cinematic = Hidden("Cinematic");
		var rope = Obj("Rope", "Rope");
		Set(Add<RopeCut>("Cutter"), "cinematic", cinematic).OnRopeCut();
		var farm = Obj("Farm");
		var well = Add<Starttubewell>(Hidden("Well", farm));
		var water = Hidden("Water");
		var cinematic2 = Hidden("Cinematic2");
		Set(Set(Set(Set(well, "fuseDestPosition", new Vector3(0, 3, 0)), "fuse", Obj("Fuse")), "waterFall", water), "cinematic2", cinematic2);
		well.gameObject.SetActive(true);
		var demo = Add<ActivatingDemo>("Demo", d => d.nextObj = Hidden("Next"));
		var wash = Add<WashClothes>(Zone("Washer", new Vector3(10, 0, 0)), w =>
		{
			w.door = Animated("WasherDoor");
			w.Machine = Animated("Machine");
			w.DirtyCloth = Animated("Dirty", false);
			w.CleanCloth = Animated("Clean", false);
			w.place = Hidden("Place");
		});
		var door = wash.door.GetComponent<Animator>();
		// The camera body placed at the washer's position enters the washer zone, and that starts
		// the wash sequence.
		Body("Cam", Constant.TAG.PLAYER_CAM, new Vector3(10, 0, 0));
		Engine.Run(0.1f);
		Assert.True(cinematic.activeSelf && !rope.activeSelf && wash.DirtyCloth.activeSelf && door.enabled);
		Assert.False(neighbour.activeSelf || hud.HUDITems.activeSelf || hud.ShowObjectivebtn.activeSelf);
		// Activating the Hider hides camRig at once. After 1 s the Hider disables itself and
		// camRig comes back.
		hider.SetActive(true);
		Assert.False(camRig.activeSelf);
		Engine.Run(0.5f);
		Assert.True(intro.mom.activeSelf);
		Engine.Run(0.55f);
		Assert.True(camRig.activeSelf && hud.HUDITems.activeSelf && hud.ShowObjectivebtn.activeSelf && !hider.activeSelf);
		Assert.Equal(new Vector3(0, 3, 0), GameObject.Find("Fuse").transform.position);
		Assert.True(water.activeSelf && door.GetInteger("Anim") == 1 && !wash.DirtyCloth.activeSelf);
		Engine.Run(1);
		Assert.True(scaryChild.activeSelf && hud.Hintbar.activeSelf && hud.pauseBtn.activeSelf && intro == null);
		Engine.Run(1);
		Assert.True(cinematic2.activeSelf && wash.Machine.GetComponent<Animator>().enabled);
		Engine.Run(2);
		Assert.False(farm.activeSelf || demo.gameObject.activeSelf || door.enabled);
		Assert.True(demo.nextObj.activeSelf && wash.CleanCloth.activeSelf && wash.place.activeSelf);
	}

	/// <summary>
	/// door_op and the manual door both swing to a local yaw of 90. The door tagged KeyUnlockDoor
	/// stands under a DisableDoor marker, so it is flagged isClosedDoor and stays at 0 even when
	/// OpenDoorManually is called, and the opener's collider is turned off. The locker door reaches
	/// a world yaw of 270 by 2.1 s.
	/// </summary>
	[Fact]
	public void DoorsTurnToTheirAngleAndAManualDoorOpensUnlessMarkedClosed()
	{
		var op = Add<door_op>("DoorOp", d => d.door = Obj("Door"));
		var locker = Obj("LockerDoor");
		Add<LockerDoor>(Zone("LockerTrigger"));
		var door = Add<DoorManual>(Body("ManualDoor", "Door", new Vector3(5, 0, 0)));
		var locked = Add<DoorManual>(Body("LockedDoor", "KeyUnlockDoor", new Vector3(-5, 0, 0)));
		Add<DisableDoor>(Zone("Marker", new Vector3(-5, 0, 0)));
		var opener = Add<OpenDoorManually>(Zone("Opener", new Vector3(5, 0, 0)));
		op.open();
		Body("Player", "Player");
		Engine.Run(0.1f);
		locked.OpenDoorManually();
		Engine.Run(1);
		Assert.Equal(90, op.door.transform.localEulerAngles.y, 0.1f);
		Assert.Equal(90, door.transform.localEulerAngles.y, 0.1f);
		Assert.True(locked.isClosedDoor && locked.transform.localEulerAngles.y == 0 && !opener.GetComponent<BoxCollider>().enabled);
		Engine.Run(1);
		Assert.Equal(270, locker.transform.eulerAngles.y, 0.1f);
	}

	/// <summary>
	/// One run of 1.05 s checks every trigger together. The trap door turns from a local yaw of 90
	/// to 0, the boundary is removed, and the gate collider is enabled through the
	/// enableDoorCollider message.
	/// </summary>
	[Fact]
	public void TrapsLocksAndBoundariesReactToTheirTriggers()
	{
		BuildLevel();
		var fire = Add<EnableFire>(neighbour, f => f.Fire = Hidden("Fire"));
		var trapDoor = Obj("TrapDoor");
		trapDoor.transform.localEulerAngles = new Vector3(0, 90, 0);
		Add<OpenDoor>(Obj("Trap", "Trap"), o => o.door = trapDoor);
		var lockShown = Add<EnableLock>(Zone("LockZone"), l => l.Lock = Hidden("Lock"));
		var boundary = Add<RemoveBoundary>(Zone("BoundaryZone", neighbour.transform.position), r => r.Boundary = Obj("Boundary"));
		var chest = Add<MoveChest>(Hidden("ChestTrigger"), m => m.Chest = Animated("Chest"));
		var gate = Box(Obj("Gate"));
		gate.enabled = false;
		Add<CallbackDoor>(gate.gameObject);
		// With minlockedDoor 1 and maxlockedDoor 3, the assert accepts only 1 or 2 active locks
		// out of the three, so all three are never expected.
		var locks = Enumerable.Range(0, 3).Select(i => Hidden("DoorLock")).ToList();
		Add<DoorLocks>("Locks", d => { d.doorLocks = locks.ToList(); d.minlockedDoor = 1; d.maxlockedDoor = 3; });
		Add<TurnFireOn>("FireOn");
		chest.gameObject.SetActive(true);
		gate.gameObject.SendMessage("enableDoorCollider");
		Engine.Run(1.05f);
		Assert.True(fire.Fire.activeSelf && lockShown.Lock.activeSelf && chest.Chest.GetComponent<Animator>().enabled && gate.enabled);
		Assert.False(boundary.Boundary.activeSelf);
		Assert.Equal(0, trapDoor.transform.localEulerAngles.y, 0.1f);
		Assert.InRange(locks.Count(l => l.activeSelf), 1, 2);
	}

	/// <summary>
	/// The knife faces a yaw of 90 as soon as the hit object activates, and it reaches the charm's
	/// position by 3 s, which also makes the glow visible.
	/// </summary>
	[Fact]
	public void WeaponsFlyToTheCharmAndThrownThingsFlyOrBreak()
	{
		BuildLevel();
		var charm = Obj("Charm", "Charm", at: new Vector3(0, 0, -8));
		var glow = Hidden("Glow", charm);
		var knife = Obj("Knife");
		Add<NavMeshAgent>(knife);
		Add<WeaponsHit>(Hidden("Hit"), w => w.weapons = new[] { knife }).gameObject.SetActive(true);
		Assert.Equal(90, knife.transform.eulerAngles.y, 0.1f);
		var reveal = Add<ObjectsEnable>(Zone("Reveal", neighbour.transform.position), o => o.Item = Hidden("Item"));
		var box = Hidden("FoodBox");
		Add<Rigidbody>(box);
		Add<PlaceFoodBox>(camRig, p => p.foodBox = box);
		Add<ThrowFoodBox>("Throw");
		// The bullet starts at z 0 and moves at 10 units per second, so it reaches the wall at z 3
		// after about 0.3 s. It must be gone by the 0.5 s check.
		var bullet = Body("Bullet", at: new Vector3(0, 10, 0));
		Add<Rigidbody>(bullet).velocity = new Vector3(0, 0, 10);
		Add<BulletsDamage>(bullet);
		Body("Wall", at: new Vector3(0, 10, 3));
		// With selfDestroyTime 1, the debris still exists at 0.5 s and is destroyed by 3 s.
		var debris = Set(Add<SelfDestroy>("Debris"), "selfDestroyTime", 1f);
		Engine.Run(0.5f);
		Assert.True(box.activeSelf && box.transform.position.z > 2 && bullet == null && debris != null);
		Engine.Run(2.5f);
		Assert.Equal(charm.transform.position, knife.transform.position);
		Assert.True(debris == null && reveal.Item.activeSelf && glow.activeSelf && !reveal.gameObject.activeSelf);
	}

	/// <summary>
	/// Each Disable* component hides its object only when CurrLevel equals the level paired with
	/// it. For example, at level 8 only the DisableDoorMat object goes inactive. A DisableObject
	/// whose levelNumber matches the current level always hides. One 1/60 s step is enough for all
	/// of them.
	/// </summary>
	[Theory]
	[InlineData(3)]
	[InlineData(6)]
	[InlineData(8)]
	[InlineData(9)]
	[InlineData(10)]
	public void SceneryHidesInItsOwnLevelOnly(int level)
	{
		Constant.CurrLevel = level;
		var scenery = new[] { (typeof(DisableWindow), 3), (typeof(DisableCloset), 6), (typeof(DisableDoorMat), 8), (typeof(DisablePicture), 9), (typeof(DisableFreezer), 10) }
			.Select(s => (new GameObject(s.Item1.Name, s.Item1), s.Item2)).ToList();
		var any = Add<DisableObject>("Any", d => d.levelNumber = level);
		Engine.Step(1f / 60);
		Assert.All(scenery, s => Assert.Equal(s.Item2 != level, s.Item1.activeSelf));
		Assert.False(any.gameObject.activeSelf);
	}

	/// <summary>
	/// With both level and episode set to 2, Check hides itself, and only the camera marked for
	/// episode 2 is disabled. DisableNext deactivates itself and lifts its buttons by 30: Replay
	/// goes from y 0 to 30 and Home from y 5 to 35.
	/// </summary>
	[Fact]
	public void LevelAndEpisodeChecksHideTheirObjects()
	{
		Constant.CurrLevel = Constant.CurrEP = 2;
		var check = Add<Check>("Check");
		var episodeCam = Add<DiableSecondaryCam>("Ep2Cam", d => d.episodeNumber = 2);
		var otherCam = Add<DiableSecondaryCam>("Ep1Cam", d => d.episodeNumber = 1);
		var buttons = Add<DisableNext>(Hidden("Next"), d => { d.Replay = Obj("Replay"); d.Home = Obj("Home", at: new Vector3(0, 5, 0)); });
		buttons.gameObject.SetActive(true);
		Engine.Step(1f / 60);
		Assert.False(check.gameObject.activeSelf || episodeCam.gameObject.activeSelf || buttons.gameObject.activeSelf);
		Assert.True(otherCam.gameObject.activeSelf && buttons.Replay.transform.position.y == 30 && buttons.Home.transform.position.y == 35);
	}

	/// <summary>
	/// The digits 4, 2, 7 leave the text at "42", so the third digit is dropped while the count is
	/// full. After ResetCount, 1 is appended to make "421". The 5 entered after the tutorial hint
	/// is shown does not appear. Reactivating the keypad clears the text to "".
	/// </summary>
	[Fact]
	public void TheKeypadKeepsTwoDigitsAndWaitsForTheTutorialHint()
	{
		var hint = Hidden("TutorialHint");
		Add<HintManager>("Hints", h => h.TutorialHint = hint);
		var pad = Hidden("Keypad");
		var click = Add<AudioSource>(pad);
		var keys = Add<InputKey>(pad, k => { k.KeyText = Add<Text>("Code"); k.PassTutorial = Obj("PassTutorial"); });
		pad.SetActive(true);
		foreach (var digit in new[] { 4, 2, 7 }) keys.InputNumber(digit);
		Assert.True(keys.KeyText.text == "42" && click.isPlaying && !keys.PassTutorial.activeSelf);
		keys.ResetCount();
		keys.InputNumber(1);
		hint.SetActive(true);
		keys.InputNumber(5);
		Assert.Equal("421", keys.KeyText.text);
		pad.SetActive(false);
		pad.SetActive(true);
		Assert.Equal("", keys.KeyText.text);
	}

	/// <summary>
	/// The bar starts at 0.5 and, with waitTime 1, walking for 1.2 s refills it to between 0.7 and
	/// 0.8. One second of sprinting drains 0.3 to 0.4, and the speed goes from 3 to 9 and back on
	/// release. Starting from 0.05, the bar empties within 0.5 s. PlayerSprint then leaves isSprint
	/// off with speed 10, and the speed returns to 3 after about another second.
	/// </summary>
	[Fact]
	public void SprintRunsDrainsTheBarThatWalkingFillsAndEndsWhenItIsEmpty()
	{
		var runner = Hidden("Sprint");
		Add<AudioSource>(runner);
		var running = Sound("Running");
		Add<SoundManager>("Sounds", s => s.effects = new[] { Sound("Hide"), running });
		var sprint = Add<Sprint>(runner, s =>
		{
			s.controller = Add<Controller3DExample>("Player");
			s.eneryFiller = Add<Image>("Energy");
			s.cameraController = Add<Animator>("Camera");
			s.waitTime = 1;
		});
		var bar = sprint.eneryFiller;
		bar.fillAmount = 0.5f;
		runner.SetActive(true);
		Engine.Run(1.2f);
		float walked = bar.fillAmount;
		Assert.InRange(walked, 0.7f, 0.8f);
		sprint.onDown();
		Assert.True(sprint.controller.movementSpeed == 9 && sprint.controller.isSprint && sprint.cameraController.GetBool("Sprint") && running.isPlaying);
		Engine.Run(1);
		Assert.InRange(bar.fillAmount, walked - 0.4f, walked - 0.3f);
		sprint.onUp();
		Assert.True(sprint.controller.movementSpeed == 3 && !sprint.controller.isSprint && !sprint.cameraController.GetBool("Sprint"));
		bar.fillAmount = 0.05f;
		sprint.onDown();
		Engine.Run(0.5f);
		sprint.PlayerSprint();
		Assert.True(!sprint.controller.isSprint && sprint.controller.movementSpeed == 10);
		Engine.Run(1.05f);
		Assert.True(sprint.controller.movementSpeed == 3 && !sprint.onSprint);
	}

	/// <summary>
	/// Two 1/60 s frames run with Mouse X at 1 and Mouse Y at 5. Yaw reaches 30. Pitch shows as
	/// 300, which is −60 in the 0–360 range Unity reports. A MouseY-only object keeps its yaw at 0,
	/// and its Rigidbody gets freezeRotation set.
	/// </summary>
	[Fact]
	public void MouseLookTurnsByItsAxesAndClampsThePitch()
	{
		var both = Add<MouseLook>("Both");
		var yaw = Add<MouseLook>("Yaw", m => m.axes = MouseLook.RotationAxes.MouseX);
		var pitch = Add<MouseLook>("Pitch", m => m.axes = MouseLook.RotationAxes.MouseY);
		var body = Add<Rigidbody>(pitch.gameObject);
		Engine.SetAxis("Mouse X", 1);
		Engine.SetAxis("Mouse Y", 5);
		Engine.Run(2f / 60);
		Assert.Equal(new Vector3(300, 30, 0), both.transform.localEulerAngles);
		Assert.Equal(new Vector3(0, 30, 0), yaw.transform.localEulerAngles);
		Assert.Equal(new Vector3(300, 0, 0), pitch.transform.localEulerAngles);
		Assert.True(body.freezeRotation);
	}

	/// <summary>
	/// The direct calls and the waterSplashSound message play their sounds at once, and enabling
	/// RunAway stops its snoring source. The waterfall dialogue and the well-done sound, set off by
	/// the Enemy-tagged body in the zone, start by 1.05 s. Snoring shows by 2.55 s. The RunAway
	/// dialogue waits until somewhere between 2.55 and 8.05 s.
	/// </summary>
	[Fact]
	public void SoundsPlayAtTheirCallTimeOrTrigger()
	{
		var cinematic = Add<CinematicSounds>("Cinematic", c => c.workingAudio = Sound());
		var cue = Add<CueBallAnimSound>("Cue", c => { c.cueBallSound = Sound(); c.ballCollideSound = Sound(); c.ballPotSound = Sound(); });
		var car = Add<CutOutSoundLevel6>("Car", c => c.carSound = Sound());
		var splash = Sound("Splash");
		Add<SoundEvent>(splash.gameObject);
		var fall = Add<DialogueWaterfall>(Hidden("Waterfall"), d => d.waterDialogue = Sound());
		var snoring = Hidden("Snoring");
		Add<SnoringSound>("Snore", s => s.snoring = snoring);
		var runAway = Add<RunAway>(Hidden("RunAway"), r => { r.dialogue = Sound(); r.snoring = Sound(); });
		runAway.snoring.Play();
		var welldone = Add<SoundOnTrigger>(Zone("Welldone"), s => s.welldoneSound = Sound());
		Body("Neighbour", "Enemy");
		cinematic.WorkingSound();
		cue.AnimSoundPlay();
		cue.BallCollideSoundPlay();
		cue.BallPotSoundPlay();
		car.CarSoundPlay();
		splash.gameObject.SendMessage("waterSplashSound");
		fall.gameObject.SetActive(true);
		runAway.gameObject.SetActive(true);
		Assert.True(cinematic.workingAudio.isPlaying && cue.cueBallSound.isPlaying && cue.ballCollideSound.isPlaying && cue.ballPotSound.isPlaying);
		Assert.True(car.carSound.isPlaying && splash.isPlaying && !runAway.snoring.isPlaying && !fall.waterDialogue.isPlaying);
		Engine.Run(1.05f);
		Assert.True(fall.waterDialogue.isPlaying && welldone.welldoneSound.isPlaying);
		Engine.Run(1.5f);
		Assert.True(snoring.activeSelf && !runAway.dialogue.isPlaying);
		Engine.Run(5.5f);
		Assert.True(runAway.dialogue.isPlaying);
	}

	/// <summary>
	/// Nothing plays before 11.9 s. By 12.1 s exactly one sound has played, from the far object at
	/// x 10, while the near one, 1 unit from the target, stays silent. "One shot audio" is the name
	/// Unity gives objects created by AudioSource.PlayClipAtPoint, which is how the shots are
	/// counted.
	/// </summary>
	[Fact]
	public void PatrolSoundsKeepSilentNearTheTargetAndTheZoneSwitchesTheMusicOnce()
	{
		var clips = new[] { new AudioClip { name = "Step", length = 1 }, new AudioClip { name = "Hum", length = 1 } };
		var target = Obj("Target", at: new Vector3(1, 0, 0));
		Add<RandomSounds>("Near", r => { r.duringPatroling = clips; r.Target = target; });
		Add<RandomSounds>(Obj("Far", at: new Vector3(10, 0, 0)), r => { r.duringPatroling = clips; r.Target = target; });
		int Shots() => Object.FindObjectsOfType<AudioSource>().Count(a => a.name == "One shot audio");
		Engine.Run(11.9f);
		Assert.Equal(0, Shots());
		Engine.Run(0.2f);
		var shot = GameObject.Find("One shot audio");
		Assert.True(Shots() == 1 && shot.transform.position.x == 10);
		Assert.Contains(shot.GetComponent<AudioSource>().clip, clips);
		// When the player enters the zone, the night sound stops, the zone deactivates itself and
		// the exit collider turns on. One more one-shot of the internal clip then brings the count
		// to 2.
		var change = Add<SoundChange>(Zone("Zone", new Vector3(0, 0, 30)), s => { s.nightSound = Sound("Night"); s.internalSound = clips[1]; s.exitCollider = Hidden("Exit"); });
		change.nightSound.Play();
		Body("Player", "Player", change.transform.position);
		Engine.Run(0.1f);
		Assert.True(!change.nightSound.isPlaying && !change.gameObject.activeSelf && change.exitCollider.activeSelf && Shots() == 2);
	}
}
