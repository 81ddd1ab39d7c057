using System;
using System.Collections.Generic;
using JoyStickNew;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HidingNeighbourDogAndToolTests : SceneTest
{
	[Fact]
	public void HideMovesTheCameraToTheSpotAndUnhideBringsItBack()
	{
		BuildLevel();
		BuildHideSpot();
		MoveTo(player, new Vector3(3, 0, 0));
		Assert.True(hideButton.activeSelf);
		// The first call starts the hide; the second comes 0.2 s later, while that is still under
		// way, and the asserts 3 s on require that it leaves the player hidden with the first
		// effect sound playing.
		manager.HidePlayer();
		Engine.Run(0.2f);
		manager.HidePlayer();
		Engine.Run(3);
		Assert.True(AlertComponent.hidePlayer && sounds.effects[0].isPlaying);
		// While hidden, the rig sits at (5, 2, 0) and the player's speed is 0; after the next call
		// and 6 s it is back at (3, 2, 0), two units above where the player stood, with speed 2
		// restored.
		Assert.Equal(new Vector3(5, 2, 0), camRig.transform.position);
		Assert.Equal(0, player.GetComponent<Controller3DExample>().movementSpeed);
		manager.HidePlayer();
		Engine.Run(6);
		Assert.Equal(new Vector3(3, 2, 0), camRig.transform.position);
		Assert.True(player.GetComponent<Controller3DExample>().movementSpeed == 2 && !AlertComponent.hidePlayer);
		// Each change records the state it leaves as previous, so UNHIDE then HIDE gives previous
		// UNHIDE, and entering HIDE puts the unHide sprite on the hide button.
		manager.ChangeState(GameManagerScript.GameState.UNHIDE);
		manager.ChangeState(GameManagerScript.GameState.HIDE);
		Assert.Equal(GameManagerScript.GameState.UNHIDE, manager.GetPreviousGameState());
		Assert.True(manager.GetCurrentGameState() == GameManagerScript.GameState.HIDE && manager.hideBtn.sprite == manager.unHide);
	}

	[Fact]
	public void UnhidingInTheHideTutorialEndsTheLevel()
	{
		// With CurrLevel 6 the hide button stays off when the player first reaches the spot,
		// unlike the first test, and hiding does not show the hide tutorial panel.
		Constant.CurrLevel = 6;
		BuildLevel();
		var spot = BuildHideSpot();
		Add<EnableUnhide>(Zone("UnhideEntry", new Vector3(-5, 0, 0)));
		MoveTo(player, new Vector3(3, 0, 0));
		Assert.False(hideButton.activeSelf);
		manager.HidePlayer();
		Assert.False(hud.hideTutorialPanel.activeSelf);
		Engine.Run(3);
		// The neighbour entering the UnhideEntry zone at x = -5 is what brings up the unhide
		// tutorial and the instruction bar and sets getHideTutorialPlayed to 1.
		MoveTo(neighbour, new Vector3(-5, 0, 0));
		Assert.True(hud.unHideTutorialPanel.activeSelf && hud.hintmanager.instructionBar.activeSelf);
		Assert.Equal(1, PreferenceManager.getHideTutorialPlayed());
		// Leaving the spot and returning after the neighbour has arrived shows the hide button
		// this time.
		MoveTo(player, Vector3.zero);
		MoveTo(player, new Vector3(3, 0, 0));
		Assert.True(hideButton.activeSelf);
		manager.HidePlayer();
		Assert.False(hud.unHideTutorialPanel.activeSelf);
		// The level is won between 1.9 and 2.1 s after unhiding, and by then the played preference
		// is back to 0.
		Engine.Run(1.9f);
		Assert.False(Won);
		Engine.Run(0.2f);
		Assert.True(Won && PreferenceManager.getHideTutorialPlayed() == 0);
		// The time scale is zeroed first, so the assert shows that HideTutorialPanel sets it back
		// to 1.
		Time.timeScale = 0;
		spot.HideTutorialPanel();
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void KeysAreHeldOnceAndTheLeverOpensTheSecretDoor()
	{
		var manager = Add<GameManagerScript>(Obj("Manager", "Manager"));
		var key = Add<Collectable>("Key", k => k.ObjectID = 3);
		var lever = Add<DoorLiver>(Zone("Lever"), d => { d.panel = Obj("Panel"); d.secretDoor = Obj("SecretDoor"); d.interactionBtn = Hidden("LeverBtn"); });
		var cam = Body("Cam", Constant.TAG.PLAYER_CAM, new Vector3(5, 0, 0));
		Engine.Run(0.1f);
		// Key 0 is held from the start, before anything is collected.
		Assert.True(manager.hasKey(0) && !manager.hasKey(3));
		// A count of 2 after both calls means key 3 is held once beside key 0, whichever of the
		// two calls stores it.
		key.onCollection();
		manager.AddKeyToInventory(3);
		Assert.True(manager.hasKey(3) && manager.DoorKeys.Count == 2);
		// The player camera entering the lever zone shows the lever button, and pulling the lever
		// hides it.
		MoveTo(cam, Vector3.zero);
		Assert.True(lever.interactionBtn.activeSelf);
		lever.onCollection();
		Assert.False(lever.interactionBtn.activeSelf);
		// After 1.05 s the panel reads 322 degrees on x, that is -38 wrapped into 0..360, while
		// the door has turned less than 5 degrees; 1.05 s later the door stands at 90 on y.
		Engine.Run(1.05f);
		Assert.Equal(322, lever.panel.transform.localEulerAngles.x, 0.1f);
		Assert.True(lever.secretDoor.transform.localEulerAngles.y < 5);
		Engine.Run(1.05f);
		Assert.Equal(90, lever.secretDoor.transform.localEulerAngles.y, 0.1f);
	}

	[Fact]
	public void ThePauseMenuPausesResumesRetriesAndGoesHome()
	{
		Constant.CurrLevel = 2;
		BuildLevel();
		Spawner();
		var music = Sound("Music");
		music.tag = "BGsound";
		Engine.Step(1f / 60);
		// Hiding here gives the Home step something to undo: the assert after Home expects
		// AlertComponent.hidePlayer to be false.
		manager.HidePlayer();
		// Escape is read on the next step, which pauses: time scale 0, music volume 0, and the
		// joystick, hint bar and HUD items hidden; resuming restores all of these and also shows
		// the objective button.
		Engine.PressKey(KeyCode.Escape);
		Engine.Step(1f / 60);
		Assert.True(hud.pauseScreen.gameObject.activeSelf && Time.timeScale == 0 && music.volume == 0);
		Assert.False(hud.joyStick.activeSelf || hud.Hintbar.activeSelf || hud.HUDITems.activeSelf);
		hud.pauseScreen.OnResumePressed();
		Assert.True(Time.timeScale == 1 && music.volume == 1 && !hud.pauseScreen.gameObject.activeSelf);
		Assert.True(hud.joyStick.activeSelf && hud.Hintbar.activeSelf && hud.ShowObjectivebtn.activeSelf);

		// A menu ad is hung on a TapdaqHandler before retrying; after the reload the assert
		// expects ad == null.
		var ad = Add<OffersPanel>("MenuAd");
		Add<TapdaqHandler>("Tapdaq", t => t.menuAd = ad);
		Constant.CurrLevel = 3;
		// Retry runs with CurrLevel 3, and the asserts expect it back at 2, with ReplayLevel 0 and
		// levels[1] active in the rebuilt spawner.
		hud.pauseScreen.OnRetryPressed();
		LevelSpawner replay = null;
		// The load completes on the following step, so this handler, added after the retry call,
		// still runs and rebuilds the spawner and level in the new scene.
		SceneManager.sceneLoaded += (scene, mode) => { replay = Spawner(); BuildLevel(); };
		Engine.Step(1f / 60);
		Assert.Equal(Constant.SCENE.GAME_PLAY, SceneManager.GetActiveScene().name);
		Assert.True(ad == null && replay.levels[1].activeSelf && Constant.CurrLevel == 2 && Constant.ReplayLevel == 0);
		// Home shows the wait background at once and switches to the main menu between 1.9 and 2.1
		// s later.
		hud.pauseScreen.OnHomePressed();
		Assert.True(hud.pauseScreen.waitBG.activeSelf);
		Engine.Run(1.9f);
		Assert.True(SceneManager.GetActiveScene().name == Constant.SCENE.GAME_PLAY && !AlertComponent.hidePlayer);
		Engine.Run(0.2f);
		Assert.Equal(Constant.SCENE.MAIN_MENU, SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TheCheckPointWinsOnceAndTheExitOnlyWithTheBurgerTaken()
	{
		BuildLevel();
		var point = Add<CheckPoint>(Zone("CheckPoint", new Vector3(0, 0, 10)));
		var exit = Add<CheckPlayer>(Zone("Exit", new Vector3(10, 2, 0)), c => c.burger = Obj("Burger"));
		// The player reaches the exit while the burger is still active, so the exit sees him but
		// no win follows; leaving clears IsPlayer.
		MoveTo(player, new Vector3(10, 0, 0));
		Assert.True(exit.IsPlayer && !Won);
		MoveTo(player, Vector3.zero);
		Assert.False(exit.IsPlayer);
		// With the burger deactivated, the same visit wins.
		exit.burger.SetActive(false);
		MoveTo(player, new Vector3(10, 0, 0));
		Assert.True(Won);
		// The win panel is hidden again before the check point is reached; the check point then
		// wins and turns off its own box collider, which keeps it to one win.
		hud.levelWinPanel.SetActive(false);
		MoveTo(player, new Vector3(0, 0, 10));
		Assert.True(Won && !point.GetComponent<BoxCollider>().enabled);
	}

	[Theory]
	[InlineData(typeof(BlanketTrigger))]
	[InlineData(typeof(VandalizeFloorReaction))]
	public void TheNeighbourReachingTheRoomIsScaredAndWinsAfterFiveSeconds(Type trigger)
	{
		BuildLevel();
		// The as-cast gives a reaction only when the added component is a VandalizeFloorReaction,
		// so the sound and agent-speed checks run for that case alone.
		var reaction = Zone("Room", new Vector3(20, 0, 5)).AddComponent(trigger) as VandalizeFloorReaction;
		if (reaction) reaction.vandalizeReact = Sound();
		MoveTo(neighbour, new Vector3(20, 0, 5));
		Assert.Equal((int)Enemy_States.Scared, State(neighbour.transform));
		if (reaction) Assert.True(reaction.vandalizeReact.isPlaying && neighbour.GetComponent<NavMeshAgent>().speed == 0);
		// Won is still false 4.8 s after the neighbour arrives and true at 5.0 s.
		Engine.Run(4.8f);
		Assert.False(Won);
		Engine.Run(0.2f);
		Assert.True(Won);
	}

	[Fact]
	public void DetectionSoundPlaysOnlyWhenTheNeighbourSeesThePlayer()
	{
		BuildLevel();
		var detection = Add<DetectionSound>(neighbour, d => d.enemyDetection = Sound());
		var alert = neighbour.GetComponent<AlertComponent>();
		neighbour.transform.position = new Vector3(5, 0, 0);
		// A second watcher sees the player from the first frame.
		var watcher = Add<DetectionSound>(Obj("Watcher", at: new Vector3(-5, 0, 0)), d => d.enemyDetection = Sound());
		// While this wall is active the neighbour does not find the player; removing it is not
		// enough while the player is hidden, and only unhiding lets both watchers find him and
		// play their sounds.
		var wall = Body("Wall", at: new Vector3(2.5f, 0, 0));
		Engine.Run(0.5f);
		Assert.False(alert.foundPlayer);
		wall.SetActive(false);
		manager.HidePlayer();
		Engine.Run(0.5f);
		Assert.False(alert.foundPlayer || detection.enemyDetection.isPlaying);
		manager.ChangeState(GameManagerScript.GameState.UNHIDE);
		Engine.Run(0.5f);
		Assert.True(alert.foundPlayer && detection.enemyDetection.isPlaying && watcher.enemyDetection.isPlaying);
	}

	/// <summary>
	/// Builds the neighbour inactive with a box, a NavMeshAgent, an Animator, an
	/// EnemyAnimationController and a WayPointMovement on the given route; callers set fields and
	/// then activate it.
	/// </summary>
	static WayPointMovement Neighbour(params WayPoint[] route)
	{
		var enemy = Obj("Neighbour", "Enemy", active: false);
		Box(enemy);
		Add<NavMeshAgent>(enemy);
		Add<Animator>(enemy);
		Add<EnemyAnimationController>(enemy);
		return Add<WayPointMovement>(enemy, w => w.wayPointsData = route);
	}

	/// <summary>
	/// True within 1.5 units, which the route tests use to tell which waypoint was reached.
	/// </summary>
	static bool Near(Component a, Component b) => Vector3.Distance(a.transform.position, b.transform.position) < 1.5f;

	[Fact]
	public void DisableDetectionStopsTheNeighbourLookingAtAReachedWaypoint()
	{
		// The only waypoint is 4 units along z; the player is later placed at (3, 0, 3), close to
		// it, and with DisableDetection in the scene he is still not found a second later.
		var route = Neighbour(Point(new Vector3(0, 0, 4)));
		var alert = Add<AlertComponent>(Obj("Eyes", "alert", route.gameObject));
		var player = Body("Player", "Player", new Vector3(0, 0, 20));
		route.gameObject.SetActive(true);
		Add<DisableDetection>("Detection");
		Engine.Run(0.1f);
		alert.StartLookingForTarget();
		Engine.Run(1);
		player.transform.position = new Vector3(3, 0, 3);
		Engine.Run(1);
		Assert.False(alert.foundPlayer);
	}

	[Theory]
	[InlineData(3)]
	[InlineData(1)]
	public void TheNeighbourWalksHisRouteInOrderOrAtRandomOutsideLevelThree(int level)
	{
		Constant.CurrLevel = level;
		var points = new[] { Point(new Vector3(0, 0, 4)), Point(new Vector3(4, 0, 4), 1), Point(new Vector3(4, 0, 0)) };
		var route = Neighbour(points);
		// moveRandomInWayPoints is set for both levels; the asserts expect level 3, with
		// DisableRandomMovement added, to visit points 0, 1, 2 in order, and level 1 to report
		// more than three arrivals.
		route.moveRandomInWayPoints = true;
		Add<DisableRandomMovement>(route.gameObject);
		var reached = new List<int>();
		// FindIndex gives -1 when the neighbour is near no point, so the random case also checks
		// that every report came at a real point.
		route.OnWayPointReached += () => reached.Add(Array.FindIndex(points, p => Near(p, route)));
		route.gameObject.SetActive(true);
		Engine.Run(2);
		if (level == 3) Assert.Equal(new[] { 0, 1 }, reached);
		Engine.Run(8);
		if (level == 3) Assert.Equal(new[] { 0, 1, 2 }, reached);
		else Assert.True(reached.Count > 3 && !reached.Contains(-1));
	}

	[Fact]
	public void APlacedToolSetsOrStopsTheEncounter()
	{
		var route = Neighbour(Point(Vector3.zero));
		var player = Obj("Player", "Player", at: new Vector3(0, 0, -10));
		var hints = Add<HintManager>("Hints");
		// A local factory that makes a new ToolPlacer on each call: reset true resets the
		// encounter timer to 1, and reset false stops the encounter code instead.
		ToolPlacer Placer(bool reset) => Add<ToolPlacer>("Placer", p =>
		{
			p.mObject = Obj("Placed");
			p.hintManager = hints;
			p.enemyEncounterResetValue = 1;
			p.shouldResetEnemyEncounterTimer = reset;
			p.shouldStopEnemyEncounterCode = !reset;
		});
		route.gameObject.SetActive(true);
		Placer(true).OnToolPlaced();
		// After the stopping placer, the neighbour stays on his waypoint at the origin for 2 s; a
		// further resetting placer restarts the encounter, and within 6 s he stands where the
		// player is, 10 units away.
		Placer(false).OnToolPlaced();
		Engine.Run(2);
		Assert.Equal(Vector3.zero, route.transform.position);
		Placer(true).OnToolPlaced();
		Engine.Run(6);
		Assert.Equal(player.transform.position, route.transform.position);
	}

	[Fact]
	public void AWeaponOnTheCharmScaresTheNeighbourAndSendsHimAside()
	{
		var route = Neighbour(Point(new Vector3(0, 0, 8)));
		var piece = Body("Piece");
		var body = Add<Rigidbody>(piece);
		// The piece and its Rigidbody sit under an inactive Charm inside SumCharm at x = 30, so
		// the piece is not active in the hierarchy until the charm is shown.
		piece.transform.SetParent(Obj("Charm", parent: Obj("SumCharm", "SumCharm", at: new Vector3(30, 0, 0)), active: false).transform);
		var drop = Zone("Drop", new Vector3(10, 0, 0));
		var aside = Point(new Vector3(-6, 0, 0));
		Add<DropSummonCharm>(drop, d => d.Redirect_Pos = aside);
		var weapon = Body("Weapon", "Weapon", new Vector3(10, 0, 5));
		route.gameObject.SetActive(true);
		// The weapon reaching the drop zone scares the neighbour, shows the charm piece and hides
		// the drop zone at once; 2 s later the weapon is gone and the piece is a trigger without
		// gravity, and 3 s after that the neighbour is near the aside point at x = -6.
		MoveTo(weapon, drop.transform.position);
		Assert.Equal((int)Enemy_States.Scared, State(route));
		Assert.True(piece.activeInHierarchy && !drop.activeSelf);
		Engine.Run(2);
		Assert.True(!weapon.activeSelf && !body.useGravity && piece.GetComponent<BoxCollider>().isTrigger);
		Engine.Run(3);
		Assert.True(Near(route, aside));
	}

	/// <summary>
	/// Builds the dog inactive with a box, agent, audio source, EnemyAnimationController and
	/// Animator, plus a DogController given the loop flag, that animator and the route.
	/// </summary>
	static DogController Dog(bool loop, params WayPoint[] route)
	{
		var dog = Hidden("Dog");
		Box(dog);
		Add<NavMeshAgent>(dog);
		Add<AudioSource>(dog);
		Add<EnemyAnimationController>(dog);
		var animator = Add<Animator>(dog);
		return Add<DogController>(dog, d => { d.isLoop = loop; d.dogAnimator = animator; d.wayPointsData = route; });
	}

	[Theory]
	[InlineData(true, 6)]
	[InlineData(false, 9)]
	public void TheDogWalksItsRouteWaitsAndLoops(bool loop, float finalZ)
	{
		var dog = Dog(loop, Point(new Vector3(0, 0, 5), 1), Point(new Vector3(0, 0, 10), 1));
		dog.gameObject.SetActive(true);
		Engine.Run(0.5f);
		Assert.Equal((int)Enemy_States.Walk, State(dog));
		Engine.Run(1);
		// At 1.5 s the dog idles at z ≈ 4, about a unit short of the point at 5, and at 3.0 s it
		// is at z ≈ 9, near the second point.
		Assert.Equal(4, dog.transform.position.z, 0.2f);
		Assert.Equal((int)Enemy_States.IDLE, State(dog));
		Engine.Run(1.5f);
		Assert.Equal(9, dog.transform.position.z, 0.2f);
		// 1.7 s later a looping dog has turned back toward the first point, at z ≈ 6, while a
		// non-looping one is still at z ≈ 9.
		Engine.Run(1.7f);
		Assert.Equal(finalZ, dog.transform.position.z, 0.2f);
	}

	[Fact]
	public void ADistractedDogGoesBackToItsRoute()
	{
		var dog = Dog(true, Point(new Vector3(0, 0, 5), 1), Point(new Vector3(0, 0, 10), 1));
		dog.gameObject.SetActive(true);
		Engine.Run(1.5f);
		// The track at (4, 0, 4) sends the dog off distracted; 2.5 s later it idles with the
		// distraction over, and after 5.5 s more it is walking its route again, past z = 5.
		dog.DistractWithTrack(new Vector3(4, 0, 4));
		Assert.True(dog.isDistracted && State(dog) == (int)Enemy_States.Walk);
		Engine.Run(2.5f);
		Assert.True(!dog.isDistracted && State(dog) == (int)Enemy_States.IDLE);
		Engine.Run(5.5f);
		Assert.True(State(dog) == (int)Enemy_States.Walk && dog.transform.position.z > 5);
	}

	[Fact]
	public void RedirectDogThrowsTheToyAndTheDogRunsToIt()
	{
		var dog = Dog(false);
		dog.gameObject.SetActive(true);
		var toy = Hidden("Toy");
		Obj("Landing", parent: toy, at: new Vector3(3, 0, 0));
		// Activating the RedirectDog object throws the toy at once: the toy shows, the dog's audio
		// plays and the dog runs, reaching x = 3, the Landing child's position, within 2 s.
		Add<RedirectDog>(Hidden("RedirectDog"), r => { r.toy = toy; r.dog = dog.gameObject; }).gameObject.SetActive(true);
		Assert.True(toy.activeSelf && dog.GetComponent<AudioSource>().isPlaying && State(dog) == (int)Enemy_States.Run);
		Engine.Run(2);
		Assert.Equal(3, dog.transform.position.x, 0.01f);
	}

	[Fact]
	public void TheButtonShownToThePlayerCameraCollectsTheItem()
	{
		var cam = Body("Cam", Constant.TAG.PLAYER_CAM, new Vector3(5, 0, 0));
		var item = Add<CollectBucket>(Zone("Bucket"), b => b.interactionBtn = Hidden("Btn"));
		// The camera tagged as the player camera entering the bucket zone shows the button;
		// interacting hides both the button and the bucket.
		MoveTo(cam, Vector3.zero);
		Assert.True(item.interactionBtn.activeSelf);
		item.onInteraction();
		Assert.False(item.interactionBtn.activeSelf || item.gameObject.activeSelf);
	}

	[Fact]
	public void CollectedItemsDoTheirOwnStep()
	{
		var player = Obj("Player", "Player");
		var controller = Add<Controller3DExample>(player);
		var cage = Box(Obj("Cage"));
		cage.enabled = false;
		var crowbar = Add<CollectCrowbar>("Crowbar", c => { c.interactionBtn = Obj("CrowbarBtn"); c.cageCollider = cage; });
		var donut = Add<DonutCollection>("Donut", d => { d.interactionBtn = Obj("DonutBtn"); d.assistantDialogue = Sound(); });
		var tool = Add<CollectTutorial>("Tool", t =>
		{
			t.interactionBtn = Obj("ToolBtn");
			t.myInventory = Add<Inventory>("Inventory");
			t.toolId = 4;
			t.playerController = Add<PlayerController>(player);
		});
		Engine.Run(0.1f);
		// Both speeds are zeroed first, so the asserts show that the interactions restore movement
		// 2 and rotation 1.
		controller.movementSpeed = controller.rotationSpeed = 0;
		crowbar.onInteraction();
		donut.onInteraction();
		// Together the three interactions store tool 4 in the inventory, re-enable the disabled
		// cage collider and restore the speeds; the donut's dialogue starts between 0.8 and 1.0 s
		// later.
		tool.onInteraction();
		Assert.Equal(new[] { 4 }, tool.myInventory.tools);
		Assert.True(cage.enabled && controller.movementSpeed == 2 && controller.rotationSpeed == 1);
		Engine.Run(0.8f);
		Assert.False(donut.assistantDialogue.isPlaying);
		Engine.Run(0.2f);
		Assert.True(donut.assistantDialogue.isPlaying);
	}

	[Fact]
	public void ADoorHandleClosesItsDoorAndTheCollectionButtonFollowsItsEnabler()
	{
		var door = Add<DoorManual>(Body("Door", Constant.TAG.DOOR));
		var handle = Add<InteractableAsDoor>(Zone("Handle", new Vector3(0.5f, 0, 0)), h => h.interactionBtn = Hidden("HandleBtn"));
		var cam = Body("Cam", Constant.TAG.PLAYER_CAM, new Vector3(5, 0, 0));
		// Opening the door by hand turns it to 90 degrees on y within 1.1 s; the handle's
		// interaction, once the camera is close enough to show its button, swings it back to 0 and
		// leaves the handle active.
		door.OpenDoorManually();
		Engine.Run(1.1f);
		Assert.Equal(90, door.transform.localEulerAngles.y, 0.1f);
		MoveTo(cam, new Vector3(1, 0, 0));
		Assert.True(handle.interactionBtn.activeSelf);
		handle.onInteraction();
		Engine.Run(1.1f);
		Assert.Equal(0, door.transform.localEulerAngles.y, 0.1f);
		Assert.True(handle.gameObject.activeSelf);

		// The collection button starts inactive under an object tagged Collection; adding the
		// enabler shows it at once, and deactivating the enabler hides it again.
		var button = Obj("CollectionBtn", parent: Obj("Collection", "Collection"), active: false);
		var enabler = Add<EnableInteractionButton>("Enabler");
		Assert.True(button.activeSelf);
		enabler.gameObject.SetActive(false);
		Assert.False(button.activeSelf);
	}

	[Fact]
	public void PlacedToolsShowTheirObjectAndWinAfterTheDelay()
	{
		BuildLevel();
		var placer = Add<ToolPlacer>("Placer", p =>
		{
			p.mHud = hud;
			p.hintManager = hud.hintmanager;
			p.mObject = Hidden("Placed");
			p.mObjectTime = 0.5f;
			p.mySound = Sound();
			p.showLevelComplete = p.shouldUpdateHint = true;
			p.waitTimeForLevelComplete = 3;
			p.relatedParticle = Obj("Related");
			p.targetParticle = Hidden("Target");
			p.targetEnableTime = 1;
			p.hintIndexAfterAction = 4;
		});
		var fight = Add<UseSword>("SwordFight", u => u.sword = Hidden("Sword"));
		var sword = Add<SwordAsToolPlacer>(Obj("SwordPlacer", at: new Vector3(5, 0, 0)), p =>
		{
			p.player = player;
			p.shouldShowTutorial = true;
			p.mObject = Hidden("SwordPlaced");
			p.hintManager = hud.hintmanager;
		});
		Engine.Run(0.1f);
		// The sword placer shows the sword at once; the other placer at once plays its sound,
		// hides the related particle and moves the hints to index 4 with instruction index 1.
		sword.OnToolPlaced();
		placer.OnToolPlaced();
		Assert.True(fight.sword.activeSelf && placer.mySound.isPlaying && !placer.relatedParticle.activeSelf);
		Assert.True(hud.hintmanager.hintIndex == 4 && hud.hintmanager.instructionIndex == 1);
		// The placed object appears after mObjectTime 0.5 s (seen at 0.6), and the target particle
		// after targetEnableTime 1 s (seen at 1.1); by then the player faces yaw 90, along +x
		// toward the sword placer at x = 5.
		Engine.Run(0.6f);
		Assert.True(placer.mObject.activeSelf && !placer.targetParticle.activeSelf);
		Engine.Run(0.5f);
		Assert.True(placer.targetParticle.activeSelf && sword.mObject.activeSelf);
		Assert.Equal(90, player.transform.eulerAngles.y, 0.1f);
		// With waitTimeForLevelComplete 3, the win comes between 2.9 s (0.6 + 0.5 + 1.8) and 3.1 s
		// after placing.
		Engine.Run(1.8f);
		Assert.False(Won);
		Engine.Run(0.2f);
		Assert.True(Won);
	}

	[Fact]
	public void GlueStopsTheThrowsAndGluesEachWeapon()
	{
		var stone = Obj("StonePrefab", at: new Vector3(0, -50, 0));
		Add<Rigidbody>(stone);
		var attack = Add<ThrowWeaponToPlayer>("Thrower");
		Add<ThrowStoneToObject>(attack.gameObject, t => { t.startPoint = t.transform; t.targetObj = Obj("Player", at: new Vector3(0, 0, 10)).transform; t.stonesPrefab = new[] { stone }; });
		var weapons = new[] { Add<MeshRenderer>("Knife"), Add<MeshRenderer>("Axe") };
		var glue = Add<GluePlacer>("Glue", g =>
		{
			g.throwWeaponToPlayer = attack;
			g.weapons = new[] { weapons[0].gameObject, weapons[1].gameObject };
			g.glueOnWeapon = new Material();
			g.mObject = Hidden("GlueBottle");
			g.hintManager = Add<HintManager>("Hints");
		});
		// After 3.1 s a thrown object named Stone exists and has moved forward along z, toward the
		// target at z = 10.
		Engine.Run(3.1f);
		var thrown = GameObject.Find("Stone");
		Assert.True(thrown.transform.position.z > 0);
		// Renaming it means the final Find sees only stones thrown after the glue, so a null
		// result there shows the throws stopped.
		thrown.name = "Thrown";
		// Placing the glue stops attacks at once; the knife is glued by 1.45 s and the axe between
		// 1.45 and 2.15 s, when the bottle is also hidden.
		glue.OnToolPlaced();
		Assert.False(attack.shouldAttackOnPlayer);
		Engine.Run(1.45f);
		Assert.True(weapons[0].material == glue.glueOnWeapon && weapons[1].material == null);
		Engine.Run(0.7f);
		Assert.True(weapons[1].material == glue.glueOnWeapon && !glue.mObject.activeSelf);
		Engine.Run(3);
		Assert.Null(GameObject.Find("Stone"));
	}
}
