using System;
using System.Collections.Generic;
using JoyStickNew;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class Jobs01To10 : SceneTest
{
    [Fact]
    public void HideMovesTheCameraToTheSpotAndUnhideBringsItBack()
    {
        BuildLevel();
        BuildHideSpot();
        Engine.Run(0.1f);
        player.transform.position = new Vector3(3, 0, 0);
        Engine.Run(0.1f);
        Assert.True(hideButton.activeSelf);

        manager.HidePlayer();
        Assert.True(sounds.effects[0].isPlaying);
        Engine.Run(3);
        Assert.Equal(new Vector3(5, 2, 0), camRig.transform.position);
        Assert.Equal(0, player.GetComponent<Controller3DExample>().movementSpeed);
        Assert.True(AlertComponent.hidePlayer);

        manager.HidePlayer();
        Engine.Run(6);
        Assert.Equal(new Vector3(3, 2, 0), camRig.transform.position);
        Assert.Equal(2, player.GetComponent<Controller3DExample>().movementSpeed);
        Assert.False(AlertComponent.hidePlayer);
    }

    [Fact]
    public void HidingIgnoresPressesWhileTheCameraMovesAndChangeStateKeepsThePreviousState()
    {
        BuildLevel();
        BuildHideSpot();
        Engine.Run(0.1f);
        manager.HidePlayer();
        Engine.Run(0.2f);
        manager.HidePlayer();
        Assert.True(AlertComponent.hidePlayer);

        manager.ChangeState(GameManagerScript.GameState.UNHIDE);
        manager.ChangeState(GameManagerScript.GameState.HIDE);
        Assert.Equal(GameManagerScript.GameState.HIDE, manager.GetCurrentGameState());
        Assert.Equal(GameManagerScript.GameState.UNHIDE, manager.GetPreviousGameState());
        Assert.Same(manager.unHide, manager.hideBtn.sprite);
    }

    [Fact]
    public void UnhidingInTheHideTutorialEndsTheLevel()
    {
        Constant.CurrLevel = 6;
        BuildLevel();
        BuildHideSpot();
        var entry = Obj("UnhideEntry", at: new Vector3(-5, 0, 0));
        Box(entry, true);
        Add<EnableUnhide>(entry);
        Engine.Run(0.1f);
        player.transform.position = new Vector3(3, 0, 0);
        Engine.Run(0.1f);
        Assert.False(hideButton.activeSelf);
        manager.HidePlayer();
        Assert.False(hud.hideTutorialPanel.activeSelf);
        Engine.Run(3);

        neighbour.transform.position = new Vector3(-5, 0, 0);
        Engine.Run(0.1f);
        Assert.True(hud.unHideTutorialPanel.activeSelf);
        Assert.True(hud.hintmanager.instructionBar.activeSelf);
        Assert.Equal(1, PreferenceManager.getHideTutorialPlayed());

        manager.HidePlayer();
        Assert.False(hud.unHideTutorialPanel.activeSelf);
        Engine.Run(1.9f);
        Assert.False(Won);
        Engine.Run(0.2f);
        Assert.True(Won);
        Assert.Equal(0, PreferenceManager.getHideTutorialPlayed());
    }

    [Fact]
    public void LevelSixShowsTheHideButtonOnceTheTutorialHasPlayed()
    {
        Constant.CurrLevel = 6;
        PreferenceManager.setHideTutorialPlayed(1);
        BuildLevel();
        var spot = BuildHideSpot();
        Engine.Run(0.1f);
        player.transform.position = new Vector3(3, 0, 0);
        Engine.Run(0.1f);
        Assert.True(hideButton.activeSelf);

        Time.timeScale = 0;
        spot.HideTutorialPanel();
        Assert.Equal(1, Time.timeScale);
        Assert.False(hud.hideTutorialPanel.activeSelf);
    }

    [Fact]
    public void KeysAreHeldOnceAndTheLeverOpensTheSecretDoor()
    {
        var manager = Add<GameManagerScript>(Obj("Manager", "Manager"));
        var key = Add<Collectable>(Obj("Key"), k => k.ObjectID = 3);
        var lever = Obj("Lever");
        Box(lever, true, 2);
        var liver = Add<DoorLiver>(lever, d =>
        {
            d.panel = Obj("Panel");
            d.secretDoor = Obj("SecretDoor");
            d.interactionBtn = Obj("LeverBtn", active: false);
        });
        var cam = Obj("Cam", Constant.TAG.PLAYER_CAM, at: new Vector3(5, 0, 0));
        Box(cam);
        Engine.Run(0.1f);
        Assert.True(manager.hasKey(0));
        Assert.False(manager.hasKey(3));
        key.onCollection();
        manager.AddKeyToInventory(3);
        Assert.True(manager.hasKey(3));
        Assert.Equal(2, manager.DoorKeys.Count);

        cam.transform.position = Vector3.zero;
        Engine.Run(0.1f);
        Assert.True(liver.interactionBtn.activeSelf);
        liver.onCollection();
        Assert.False(liver.interactionBtn.activeSelf);
        Engine.Run(1.05f);
        Assert.Equal(322, liver.panel.transform.localEulerAngles.x, 0.1f);
        Assert.True(liver.secretDoor.transform.localEulerAngles.y < 5);
        Engine.Run(1.05f);
        Assert.Equal(90, liver.secretDoor.transform.localEulerAngles.y, 0.1f);
    }

    [Fact]
    public void EscapePausesAndResumeRestores()
    {
        BuildLevel();
        Engine.Run(0.1f);
        Engine.PressKey(KeyCode.Escape);
        Engine.Step(1f / 60);
        Assert.True(hud.pauseScreen.gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, music.GetComponent<AudioSource>().volume);
        Assert.False(hud.joyStick.activeSelf || hud.Hintbar.activeSelf || hud.HUDITems.activeSelf);

        hud.pauseScreen.OnResumePressed();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, music.GetComponent<AudioSource>().volume);
        Assert.True(hud.joyStick.activeSelf && hud.Hintbar.activeSelf && hud.ShowObjectivebtn.activeSelf);
        Assert.False(hud.pauseScreen.gameObject.activeSelf);
    }

    [Fact]
    public void HomeLoadsTheMenuAfterTwoSecondsAndRetryReplaysTheLevel()
    {
        Constant.CurrLevel = 2;
        BuildLevel();
        Spawner();
        var ad = Add<OffersPanel>(Obj("MenuAd"));
        Add<TapdaqHandler>(Obj("Tapdaq"), t => t.menuAd = ad);
        hud.OnPausePressed();
        Constant.CurrLevel = 3;
        hud.pauseScreen.OnRetryPressed();
        Assert.False(ad.gameObject.activeSelf);
        LevelSpawner replay = null;
        SceneManager.sceneLoaded += (scene, mode) => { replay = Spawner(); BuildLevel(); };
        Engine.Step(1f / 60);
        Assert.Equal(Constant.SCENE.GAME_PLAY, SceneManager.GetActiveScene().name);
        Assert.True(replay.levels[1].activeSelf);
        Assert.Equal(2, Constant.CurrLevel);
        Assert.Equal(0, Constant.ReplayLevel);

        hud.OnPausePressed();
        hud.pauseScreen.OnHomePressed();
        Assert.True(hud.pauseScreen.waitBG.activeSelf);
        Engine.Run(1.9f);
        Assert.Equal(Constant.SCENE.GAME_PLAY, SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal(Constant.SCENE.MAIN_MENU, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CheckPointWinsOnce()
    {
        BuildLevel();
        var point = Obj("CheckPoint", at: new Vector3(0, 0, 10));
        Box(point, true);
        Add<CheckPoint>(point);
        Engine.Run(0.1f);
        Assert.False(Won);
        player.transform.position = new Vector3(0, 0, 10);
        Engine.Run(0.1f);
        Assert.True(Won);
        Assert.False(point.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void CheckPlayerWinsOnlyWithTheBurgerTaken()
    {
        BuildLevel();
        var door = Obj("Exit", at: new Vector3(0, 2, 10));
        Box(door, true);
        var check = Add<CheckPlayer>(door, c => c.burger = Obj("Burger"));
        Engine.Run(0.1f);
        player.transform.position = new Vector3(0, 0, 10);
        Engine.Run(0.1f);
        Assert.False(Won);
        Assert.True(check.IsPlayer);
        player.transform.position = Vector3.zero;
        Engine.Run(0.1f);
        Assert.False(check.IsPlayer);
        check.burger.SetActive(false);
        player.transform.position = new Vector3(0, 0, 10);
        Engine.Run(0.1f);
        Assert.True(Won);
    }

    [Theory]
    [InlineData(typeof(BlanketTrigger))]
    [InlineData(typeof(VandalizeFloorReaction))]
    public void TheNeighbourReachingTheRoomIsScaredAndWinsAfterFiveSeconds(Type trigger)
    {
        BuildLevel();
        var room = Obj("Room", at: new Vector3(20, 0, 5));
        Box(room, true);
        var reaction = room.AddComponent(trigger) as VandalizeFloorReaction;
        if (reaction) reaction.vandalizeReact = Sound();
        Engine.Run(0.1f);
        neighbour.transform.position = new Vector3(20, 0, 5);
        Engine.Run(0.1f);
        Assert.Equal((int)Enemy_States.Scared, neighbour.GetComponent<Animator>().GetInteger("State"));
        if (reaction) Assert.True(reaction.vandalizeReact.isPlaying && neighbour.GetComponent<NavMeshAgent>().speed == 0);
        Engine.Run(4.8f);
        Assert.False(Won);
        Engine.Run(0.2f);
        Assert.True(Won);
    }

    [Fact]
    public void DetectionSoundPlaysOnceTheNeighbourSeesThePlayer()
    {
        BuildLevel();
        var detection = Add<DetectionSound>(neighbour, d => d.enemyDetection = Sound());
        Engine.Run(0.1f);
        neighbour.transform.position = new Vector3(5, 0, 0);
        Engine.Run(0.5f);
        Assert.True(neighbour.GetComponent<AlertComponent>().foundPlayer);
        Assert.True(detection.enemyDetection.isPlaying);
    }

    [Fact]
    public void DetectionSoundStaysSilentThroughAWallOrWhileHidden()
    {
        BuildLevel();
        var detection = Add<DetectionSound>(neighbour, d => d.enemyDetection = Sound());
        var alert = neighbour.GetComponent<AlertComponent>();
        neighbour.transform.position = new Vector3(5, 0, 0);
        var wall = Obj("Wall", at: new Vector3(2.5f, 0, 0));
        Box(wall);
        Engine.Run(0.5f);
        Assert.False(alert.foundPlayer);

        wall.SetActive(false);
        manager.HidePlayer();
        Engine.Run(0.5f);
        Assert.False(alert.foundPlayer || detection.enemyDetection.isPlaying);

        manager.ChangeState(GameManagerScript.GameState.UNHIDE);
        Engine.Run(0.5f);
        Assert.True(alert.foundPlayer && detection.enemyDetection.isPlaying);
    }

    WayPointMovement Neighbour(params WayPoint[] route)
    {
        var enemy = Obj("Neighbour", "Enemy", active: false);
        Box(enemy);
        Add<NavMeshAgent>(enemy);
        Add<Animator>(enemy);
        Add<EnemyAnimationController>(enemy);
        return Add<WayPointMovement>(enemy, w => w.wayPointsData = route);
    }

    [Fact]
    public void DisableDetectionStopsTheNeighbourLookingAtAReachedWaypoint()
    {
        var route = Neighbour(Point(new Vector3(0, 0, 4)));
        var alert = Add<AlertComponent>(Obj("Eyes", "alert", route.gameObject));
        var player = Obj("Player", "Player", at: new Vector3(0, 0, 20));
        Box(player);
        route.gameObject.SetActive(true);
        Add<DisableDetection>(Obj("Detection"));
        Engine.Run(0.1f);
        alert.StartLookingForTarget();
        Engine.Run(1);
        player.transform.position = new Vector3(3, 0, 3);
        Engine.Run(1);
        Assert.False(alert.foundPlayer);
    }

    [Fact]
    public void TheNeighbourWalksHisRouteInOrder()
    {
        var points = new[] { Point(new Vector3(0, 0, 4)), Point(new Vector3(4, 0, 4), 1), Point(new Vector3(4, 0, 0)) };
        var route = Neighbour(points);
        var reached = new List<int>();
        route.OnWayPointReached += () => reached.Add(Array.FindIndex(points, p => Vector3.Distance(p.transform.position, route.transform.position) < 1.5f));
        route.gameObject.SetActive(true);
        Engine.Run(1.5f);
        Assert.Equal(new[] { 0, 1 }, reached);
        Engine.Run(0.5f);
        Assert.Equal(2, reached.Count);
        Engine.Run(2);
        Assert.Equal(new[] { 0, 1, 2 }, reached);
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(3, false)]
    public void ARandomRouteGoesOnExceptInLevelThree(int level, bool goesOn)
    {
        Constant.CurrLevel = level;
        var route = Neighbour(Point(new Vector3(0, 0, 4)), Point(new Vector3(4, 0, 4)), Point(new Vector3(4, 0, 0)));
        route.moveRandomInWayPoints = true;
        Add<DisableRandomMovement>(route.gameObject);
        int reached = 0;
        route.OnWayPointReached += () => reached++;
        route.gameObject.SetActive(true);
        Engine.Run(10);
        Assert.Equal(goesOn, reached > 3);
    }

    [Fact]
    public void RedirectLeavesTheRouteAndAPlacedToolSetsTheEncounter()
    {
        var side = Point(new Vector3(-6, 0, 0));
        var route = Neighbour(Point(new Vector3(0, 0, 8)));
        var player = Obj("Player", "Player", at: new Vector3(0, 0, -10));
        var hints = Add<HintManager>(Obj("Hints"));
        ToolPlacer Placer(bool reset) => Add<ToolPlacer>(Obj("Placer"), p =>
        {
            p.mObject = Obj("Placed");
            p.hintManager = hints;
            p.shouldResetEnemyEncounterTimer = reset;
            p.enemyEncounterResetValue = 1;
            p.shouldStopEnemyEncounterCode = !reset;
        });
        route.gameObject.SetActive(true);
        Engine.Run(0.2f);
        route.RedirectPath(side);
        Engine.Run(2);
        Assert.True(Vector3.Distance(route.transform.position, side.transform.position) < 1.5f);

        Placer(true).OnToolPlaced();
        Placer(false).OnToolPlaced();
        Engine.Run(2);
        Assert.True(Vector3.Distance(route.transform.position, side.transform.position) < 1.5f);
        Placer(true).OnToolPlaced();
        Engine.Run(7);
        Assert.True(Vector3.Distance(route.transform.position, player.transform.position) < 0.1f);
    }

    [Fact]
    public void AWeaponOnTheCharmScaresTheNeighbourAndSendsHimAside()
    {
        var route = Neighbour(Point(new Vector3(0, 0, 8)));
        var sumCharm = Obj("SumCharm", "SumCharm", at: new Vector3(30, 0, 0));
        var piece = Obj("Piece", parent: Obj("Charm", parent: sumCharm, active: false));
        Add<Rigidbody>(piece);
        Box(piece);
        var drop = Obj("Drop", at: new Vector3(10, 0, 0));
        Box(drop, true);
        Add<DropSummonCharm>(drop, d => d.Redirect_Pos = Point(new Vector3(-6, 0, 0)));
        var weapon = Obj("Weapon", "Weapon", at: new Vector3(10, 0, 5));
        Box(weapon);
        route.gameObject.SetActive(true);
        Engine.Run(0.1f);
        weapon.transform.position = new Vector3(10, 0, 0);
        Engine.Run(0.1f);
        Assert.Equal((int)Enemy_States.Scared, route.GetComponent<Animator>().GetInteger("State"));
        Assert.True(piece.activeInHierarchy);
        Assert.False(drop.activeSelf);

        Engine.Run(2);
        Assert.False(weapon.activeSelf);
        Assert.False(piece.GetComponent<Rigidbody>().useGravity);
        Assert.True(piece.GetComponent<BoxCollider>().isTrigger);
        Engine.Run(3);
        Assert.True(route.transform.position.x < -4);
    }

    DogController Dog(bool loop, params WayPoint[] route)
    {
        var dog = Obj("Dog", active: false);
        Box(dog);
        Add<NavMeshAgent>(dog);
        Add<AudioSource>(dog);
        Add<EnemyAnimationController>(dog);
        var animator = Add<Animator>(dog);
        return Add<DogController>(dog, d =>
        {
            d.isLoop = loop;
            d.dogAnimator = animator;
            d.wayPointsData = route;
        });
    }

    [Theory]
    [InlineData(true, 6)]
    [InlineData(false, 9)]
    public void TheDogWalksItsRouteWaitsAndLoops(bool loop, float finalZ)
    {
        var dog = Dog(loop, Point(new Vector3(0, 0, 5), 1), Point(new Vector3(0, 0, 10), 1));
        dog.gameObject.SetActive(true);
        Engine.Run(0.5f);
        Assert.Equal((int)Enemy_States.Walk, dog.dogAnimator.GetInteger("State"));
        Engine.Run(1);
        Assert.Equal(4, dog.transform.position.z, 0.2f);
        Assert.Equal((int)Enemy_States.IDLE, dog.dogAnimator.GetInteger("State"));
        Engine.Run(1.5f);
        Assert.Equal(9, dog.transform.position.z, 0.2f);
        Engine.Run(1.7f);
        Assert.Equal(finalZ, dog.transform.position.z, 0.2f);
    }

    [Fact]
    public void ADistractedDogGoesBackToItsRoute()
    {
        var dog = Dog(true, Point(new Vector3(0, 0, 5), 1), Point(new Vector3(0, 0, 10), 1));
        dog.gameObject.SetActive(true);
        Engine.Run(1.5f);
        dog.DistractWithTrack(new Vector3(4, 0, 4));
        Assert.True(dog.isDistracted);
        Assert.Equal((int)Enemy_States.Walk, dog.dogAnimator.GetInteger("State"));
        Engine.Run(2.5f);
        Assert.False(dog.isDistracted);
        Assert.Equal((int)Enemy_States.IDLE, dog.dogAnimator.GetInteger("State"));
        Engine.Run(5.5f);
        Assert.Equal((int)Enemy_States.Walk, dog.dogAnimator.GetInteger("State"));
        Assert.True(dog.transform.position.z > 5);
    }

    [Fact]
    public void RedirectDogThrowsTheToyAndTheDogRunsToIt()
    {
        var dog = Dog(false);
        dog.gameObject.SetActive(true);
        var toy = Obj("Toy", active: false);
        Obj("Landing", parent: toy, at: new Vector3(3, 0, 0));
        var redirect = Obj("RedirectDog", active: false);
        Add<RedirectDog>(redirect, r => { r.toy = toy; r.dog = dog.gameObject; });
        Engine.Run(0.1f);
        redirect.SetActive(true);
        Assert.True(toy.activeSelf);
        Assert.Equal((int)Enemy_States.Run, dog.dogAnimator.GetInteger("State"));
        Assert.True(dog.GetComponent<AudioSource>().isPlaying);
        Engine.Run(2);
        Assert.Equal(3, dog.transform.position.x, 0.01f);
    }

    [Fact]
    public void TheButtonShownToThePlayerCameraCollectsTheItem()
    {
        var cam = Obj("Cam", Constant.TAG.PLAYER_CAM, at: new Vector3(5, 0, 0));
        Box(cam);
        var bucket = Obj("Bucket");
        Box(bucket, true);
        var item = Add<CollectBucket>(bucket, b => b.interactionBtn = Obj("Btn", active: false));
        Engine.Run(0.1f);
        cam.transform.position = Vector3.zero;
        Engine.Run(0.1f);
        Assert.True(item.interactionBtn.activeSelf);
        item.onInteraction();
        Assert.False(item.interactionBtn.activeSelf);
        Assert.False(bucket.activeSelf);
    }

    [Fact]
    public void CollectedItemsDoTheirOwnStep()
    {
        var player = Obj("Player", "Player");
        var controller = Add<Controller3DExample>(player);
        var crowbar = Add<CollectCrowbar>(Obj("Crowbar"), c =>
        {
            c.interactionBtn = Obj("CrowbarBtn");
            c.cageCollider = Box(Obj("Cage"));
            c.cageCollider.enabled = false;
        });
        var donut = Add<DonutCollection>(Obj("Donut"), d => { d.interactionBtn = Obj("DonutBtn"); d.assistantDialogue = Sound(); });
        var tool = Add<CollectTutorial>(Obj("Tool"), t =>
        {
            t.interactionBtn = Obj("ToolBtn");
            t.myInventory = Add<Inventory>(Obj("Inventory"));
            t.toolId = 4;
            t.playerController = Add<PlayerController>(player);
        });
        Engine.Run(0.1f);
        controller.movementSpeed = controller.rotationSpeed = 0;
        crowbar.onInteraction();
        donut.onInteraction();
        tool.onInteraction();
        Assert.True(crowbar.cageCollider.enabled);
        Assert.Equal(new[] { 4 }, tool.myInventory.tools);
        Assert.Equal(2, controller.movementSpeed);
        Assert.Equal(1, controller.rotationSpeed);
        Engine.Run(0.8f);
        Assert.False(donut.assistantDialogue.isPlaying);
        Engine.Run(0.2f);
        Assert.True(donut.assistantDialogue.isPlaying);
    }

    [Fact]
    public void ADoorHandleClosesItsDoorAndTheCollectionButtonFollowsItsEnabler()
    {
        var door = Obj("Door", Constant.TAG.DOOR);
        Box(door);
        var manual = Add<DoorManual>(door);
        var handle = Obj("Handle", at: new Vector3(0.5f, 0, 0));
        Box(handle, true);
        var asDoor = Add<InteractableAsDoor>(handle, h => h.interactionBtn = Obj("HandleBtn", active: false));
        var cam = Obj("Cam", Constant.TAG.PLAYER_CAM, at: new Vector3(5, 0, 0));
        Box(cam);
        Engine.Run(0.1f);
        manual.OpenDoorManually();
        Engine.Run(1.1f);
        Assert.Equal(90, door.transform.localEulerAngles.y, 0.1f);
        cam.transform.position = new Vector3(1, 0, 0);
        Engine.Run(0.1f);
        Assert.True(asDoor.interactionBtn.activeSelf);
        asDoor.onInteraction();
        Engine.Run(1.1f);
        Assert.Equal(0, door.transform.localEulerAngles.y, 0.1f);
        Assert.True(handle.activeSelf);

        var button = Obj("CollectionBtn", parent: Obj("Collection", "Collection"), active: false);
        var enabler = Add<EnableInteractionButton>(Obj("Enabler"));
        Assert.True(button.activeSelf);
        enabler.gameObject.SetActive(false);
        Assert.False(button.activeSelf);
    }

    [Fact]
    public void APlacedToolShowsItsObjectAndWinsAfterTheDelay()
    {
        BuildLevel();
        var placer = Add<ToolPlacer>(Obj("Placer"), p =>
        {
            p.mObject = Obj("Placed", active: false);
            p.mHud = hud;
            p.hintManager = hud.hintmanager;
            p.mObjectTime = 0.5f;
            p.mySound = Sound();
            p.showLevelComplete = true;
            p.waitTimeForLevelComplete = 3;
            p.relatedParticle = Obj("Related");
            p.targetParticle = Obj("Target", active: false);
            p.targetEnableTime = 1;
            p.shouldUpdateHint = true;
            p.hintIndexAfterAction = 4;
        });
        Engine.Run(0.1f);
        placer.OnToolPlaced();
        Assert.True(placer.mySound.isPlaying);
        Assert.False(placer.relatedParticle.activeSelf);
        Assert.Equal(4, hud.hintmanager.hintIndex);
        Assert.Equal(1, hud.hintmanager.instructionIndex);
        Engine.Run(0.6f);
        Assert.True(placer.mObject.activeSelf);
        Assert.False(placer.targetParticle.activeSelf);
        Engine.Run(0.5f);
        Assert.True(placer.targetParticle.activeSelf);
        Engine.Run(1.8f);
        Assert.False(Won);
        Engine.Run(0.2f);
        Assert.True(Won);
    }

    [Fact]
    public void GlueStopsTheThrowsAndGluesEachWeapon()
    {
        var player = Obj("Player", at: new Vector3(0, 0, 10));
        var stone = Obj("StonePrefab", at: new Vector3(0, -50, 0));
        Add<Rigidbody>(stone);
        var thrower = Obj("Thrower");
        Add<ThrowStoneToObject>(thrower, t => { t.startPoint = thrower.transform; t.targetObj = player.transform; t.stonesPrefab = new[] { stone }; });
        var attack = Add<ThrowWeaponToPlayer>(thrower);
        var weapons = new[] { Add<MeshRenderer>(Obj("Knife")), Add<MeshRenderer>(Obj("Axe")) };
        var glue = Add<GluePlacer>(Obj("Glue"), g =>
        {
            g.throwWeaponToPlayer = attack;
            g.weapons = new[] { weapons[0].gameObject, weapons[1].gameObject };
            g.glueOnWeapon = new Material();
            g.mObject = Obj("GlueBottle", active: false);
            g.hintManager = Add<HintManager>(Obj("Hints"));
        });
        Engine.Run(3.1f);
        var thrown = GameObject.Find("Stone");
        Assert.True(thrown.transform.position.z > 0);

        thrown.name = "Thrown";
        glue.OnToolPlaced();
        Assert.False(attack.shouldAttackOnPlayer);
        Engine.Run(1.45f);
        Assert.Same(glue.glueOnWeapon, weapons[0].material);
        Assert.Null(weapons[1].material);
        Engine.Run(0.7f);
        Assert.Same(glue.glueOnWeapon, weapons[1].material);
        Assert.False(glue.mObject.activeSelf);
        Engine.Run(3);
        Assert.Null(GameObject.Find("Stone"));
    }

    [Fact]
    public void TheSwordPlacerTurnsThePlayerAndStartsTheSwordFight()
    {
        var player = Obj("Player", at: new Vector3(0, 0, -5));
        var sword = Add<UseSword>(Obj("SwordFight"), u => u.sword = Obj("Sword", active: false));
        var placer = Add<SwordAsToolPlacer>(Obj("SwordPlacer", at: new Vector3(5, 0, -5)), p =>
        {
            p.player = player;
            p.shouldShowTutorial = true;
            p.mObject = Obj("Placed", active: false);
            p.hintManager = Add<HintManager>(Obj("Hints"));
        });
        Engine.Run(0.1f);
        placer.OnToolPlaced();
        Assert.True(sword.sword.activeSelf);
        Engine.Run(1.1f);
        Assert.Equal(90, player.transform.eulerAngles.y, 0.1f);
        Assert.True(placer.mObject.activeSelf);
    }
}
