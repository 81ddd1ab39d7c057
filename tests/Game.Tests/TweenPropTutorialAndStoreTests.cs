/*
 * Tests for UI tweens, scene props, the sky cycle, tutorials, a toast, ads, the store unlock, pin
 * placing and random ground points. Each builds only the objects it needs with the SceneTest
 * helpers. It then steps the engine by set amounts of time and checks positions, scales, colours,
 * flags and the active scene at chosen moments. Many of them check the time scale, which the
 * game's pausing code changes.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TweenPropTutorialAndStoreTests : SceneTest
{
	/// <summary>
	/// The object stays inactive until its RectTransform and tween are both added and set, so the
	/// tween sees its settings and rect when it wakes.
	/// </summary>
	static T Tween<T>(string name, System.Action<T> set) where T : BaseTween
	{
		var go = Obj(name, active: false);
		Add<RectTransform>(go);
		var tween = Add(go, set);
		go.SetActive(true);
		return tween;
	}

	[Fact]
	public void AMoveTweenEasesOnceAndCallsItsAction()
	{
		bool done = false;
		var move = Tween<TransitionMove>("Panel", m => { m.to = new Vector2(10, 0); m.easing = EaseType.EaseInQuad; m.completeAction.AddListener(() => done = true); });
		var rect = move.GetComponent<RectTransform>();
		// With a one-second ease-in-quad to x = 10, half the time gives 0.5² × 10 = 2.5.
		Engine.Run(0.5f);
		Assert.Equal(2.5f, rect.anchoredPosition.x, 0.2f);
		Engine.Run(0.6f);
		// After 1.1 seconds the tween has reached 10, called its action and been destroyed, so the
		// Unity reference compares equal to null.
		Assert.True(done && rect.anchoredPosition.x == 10 && move == null);
	}

	[Fact]
	public void TweensLoopPingPongPlayInReverseAndWaitForTheirDelay()
	{
		// A looping move to 10. After 1.5 seconds it is halfway through its second pass, at x = 5.
		var loop = Tween<TransitionMove>("Loop", m => { m.to = new Vector2(10, 0); m.type = TweenType.Loop; m.oneTime = false; });
		var pong = Tween<TransitionScale>("Pong", s => { s.to = new Vector3(2, 2, 2); s.type = TweenType.PingPong; s.oneTime = false; s.easing = EaseType.EaseOutQuad; });
		var late = Tween<TransitionScale>("Late", s =>
		{
			s.runOnStart = false;
			s.type = TweenType.Loop;
			s.oneTime = false;
			s.to = new Vector3(4, 4, 4);
			s.transitionParams = new[] { new TransitionParams { duration = 2, delay = 1 } };
		});
		Engine.Run(0.1f);
		// This start is scheduled to wait the tween's one-second delay.
		late.start(false, 0);
		Engine.Run(1.4f);
		Assert.Equal(5, loop.GetComponent<RectTransform>().anchoredPosition.x, 0.3f);
		Assert.Equal(1.5f, pong.transform.localScale.x, 0.1f);
		Assert.Equal(3.2f, late.transform.localScale.x, 0.1f);
		// A restart at once here sets the scale back to near its start.
		late.start(true, 5);
		Engine.Run(0.5f);
		Assert.Equal(2, late.transform.localScale.x, 0.1f);
		loop.playReverse();
		late.playReverse();
		Engine.Run(1.4f);
		Assert.Equal(6, loop.GetComponent<RectTransform>().anchoredPosition.x, 0.3f);
		Assert.Equal(2.4f, late.transform.localScale.x, 0.2f);
		// Halfway from 10 to 30 on a linear ease gives 20, so the second argument is the end
		// value, not the change.
		Assert.Equal(20, Easing.changeValue(10, 30, 0.5f, 1, EaseType.Linear));
	}

	[Fact]
	public void PropsTurnAndPulse()
	{
		var wheel = Add<ContinuousRotation>("Wheel");
		var fan = Add<Rotate>("Fans");
		Set(Add<windMillFanControl>("Mill"), "speed", 10f);
		var play = Add<ScaleAnim>("Play");
		var star = Add<ScaleAnim>("Star");
		var button = Hidden("PulseBtn");
		var pulse = Add<Scale>(Hidden("Pulse"), s => s.btn = button);
		pulse.gameObject.SetActive(true);
		Assert.True(button.activeSelf);
		Engine.Run(0.4f);
		Assert.True(play.transform.localScale.x == 1.05f && star.transform.localScale.x == 1.2f);
		Engine.Run(0.6f);
		// After one second in all, the wheel reads 324 degrees about y.
		Assert.Equal(324, wheel.transform.eulerAngles.y, 1f);
		Assert.Equal(10, fan.speed, 0.2f);
		Assert.True(fan.transform.eulerAngles.z > 0);
		// With time stopped, the play button's scale freezes. The pulse keeps going to 1.2, so it
		// doesn't depend on scaled time.
		Time.timeScale = 0;
		float paused = play.transform.localScale.x;
		Engine.Run(0.2f);
		Assert.Equal(1.2f, pulse.transform.localScale.x, 0.02f);
		Assert.Equal(paused, play.transform.localScale.x);
		// The button follows the pulse object: shown when the pulse is enabled, hidden when it is
		// disabled.
		pulse.gameObject.SetActive(false);
		Assert.False(button.activeSelf);
	}

	[Fact]
	public void PropsBlinkFadeFollowAndPlayTheirAnimations()
	{
		var image = Add<Image>(Hidden("Blink"));
		var blink = Add<Blink>(image.gameObject, b => { b.One = new Sprite(); b.two = new Sprite(); });
		image.gameObject.SetActive(true);
		var fade = Add<FadeInOut>("Flash", f => { f.flash = Add<Image>("White"); f.Border = Hidden("Border"); });
		var animation = Add<Animation>("Prop", a => a.clip = new AnimationClip { length = 0.5f });
		Add<LegacyAnimationController>(animation.gameObject, l => { l.myAnim = animation; l.clips = new[] { new AnimationClip { name = "Open" }, new AnimationClip { name = "Close" } }; l.isLoop = true; });
		var follower = Add<PositionSetter>("Follower", p => p.target = Obj("Target", at: new Vector3(1, 2, 3)));
		var ac = Obj("AC");
		Add<ACBreak>(Hidden("Break"), a => a.AC = ac).gameObject.SetActive(true);
		// The break sets the tilt to 350 degrees on x as soon as it is enabled, before any frame
		// runs.
		Assert.Equal(350, ac.transform.eulerAngles.x, 0.01f);
		Engine.Run(0.25f);
		// The image has swapped to the second sprite by 0.25 seconds and back to the first by
		// 0.45. The follower has already moved onto its target.
		Assert.True(image.sprite == blink.two && follower.transform.position.Equals(new Vector3(1, 2, 3)));
		Engine.Run(0.2f);
		Assert.Same(blink.One, image.sprite);
		Engine.Run(0.2f);
		// The looping clips alternate: Open, then Close, then Open again.
		Assert.True(animation.IsPlaying("Open"));
		Engine.Run(0.5f);
		Assert.True(animation.IsPlaying("Close"));
		Engine.Run(1);
		Assert.True(animation.IsPlaying("Open"));
		Engine.Run(0.2f);
		// The flash reaches full alpha with its border shown, then fades until alpha drops below
		// zero.
		Assert.True(fade.Border.activeSelf && fade.flash.color.a >= 1);
		Engine.Run(0.9f);
		Assert.True(fade.flash.color.a < 0);
	}

	[Fact]
	public void DayAndNightSetTheSkyHourAndBlendEachMaterial()
	{
		var cycle = Add<DayNightCycle>("Sky", d => d._uSkyManager = Add<uSkyManager>(d.gameObject));
		var material = new Material();
		cycle.generalMaterialData.Add(new mMaterialColor { Mat = material, colorValues = new mColorValues { colorStartValue = Color.black, colorPeakValue = Color.white, colorEndValue = Color.blue } });
		// At hour 0 the material takes the start colour, black. At 14.4 it takes the peak colour,
		// white, and the sky manager's timeline follows the hour.
		cycle.setTime(0);
		Assert.Equal(0, material.color.r);
		cycle.setTime(14.4f);
		Assert.True(cycle._uSkyManager.Timeline == 14.4f && material.color.r > 0.999f);
		// 19.2 is halfway from the peak at 14.4 to the end at 24. Red blends from white's 1 to
		// blue's 0, which gives 0.5.
		cycle.setTime(19.2f);
		Assert.Equal(0.5f, material.color.r, 0.001f);
		cycle.setTime(24);
		Assert.True(material.color.r < 0.001f && material.color.b == 1);
	}

	[Fact]
	public void TutorialsPauseUntilTheirButtonAndTheRadarHidesForThePlayer()
	{
		// On level 3 the description shows entry 2 of the first episode's instructions. Showing it
		// stops time until Continue is pressed.
		Constant.CurrLevel = 3;
		Spawner();
		var description = Add<RetainDescription>(Hidden("Description"), r => r.DescriptionText = Add<Text>("Text"));
		description.gameObject.SetActive(true);
		Assert.Equal(0, Time.timeScale);
		Engine.Step(1f / 60);
		Assert.Equal(AssistantText.InstructionEp1[2], description.DescriptionText.text);
		description.ContinueBtnPressed();
		Assert.True(Time.timeScale == 1 && !description.gameObject.activeSelf);
		var ghost = Add<GhostIndicatorTutorial>("Ghost");
		Assert.Equal(0, Time.timeScale);
		ghost.Done();
		Assert.True(Time.timeScale == 1 && !ghost.gameObject.activeSelf);
		var radar = Add<RadarTutorial>(Zone("Radar"));
		// A player entering the radar zone hides the radar.
		MoveTo(Body("Player", "Player"), Vector3.zero);
		Assert.False(radar.gameObject.activeSelf);
	}

	[Fact]
	public void AToastHidesAfterTheDelayThatANewMessageRestarts()
	{
		var toast = Hidden("Toast");
		var group = Add<CanvasGroup>(Obj("Group", parent: toast));
		var text = Add<Text>(Obj("Message", parent: toast));
		Add<Toast>(toast);
		toast.SetActive(true);
		// The toast starts hidden when it wakes.
		Assert.Equal(0, group.alpha);
		Toast.current.Show("Key found", 1);
		Engine.Run(0.6f);
		// The second message comes 0.6 seconds in and restarts the one-second delay. At 1.2
		// seconds the toast is still shown, though the first delay alone would have ended at 1.0.
		Toast.current.Show("Door open", 1);
		Engine.Run(0.6f);
		Assert.True(group.alpha == 1 && text.text == "Door open");
		// 1.1 seconds after the restart the toast has hidden.
		Engine.Run(0.5f);
		Assert.Equal(0, group.alpha);
	}

	[Fact]
	public void AdsShowOnlyAfterTheirLoad()
	{
		var ads = Add<TapdaqDemoGUI>("Ads", g => { g.overallImg = Add<Image>("Overall"); g.rewardtxt = Add<Text>("Reward"); });
		Engine.Step(1f / 60);
		ads.Init();
		// Showing before anything has loaded leaves the image and reward text unchanged.
		ads.ShowOverAll();
		ads.ShowRewardedVideo();
		Assert.True(ads.overallImg.sprite == null && ads.rewardtxt.text == "");
		ads.RequestoverAll();
		ads.LoadRewardedVideo();
		// After loading, showing the video uses it up, so it is no longer ready, and the reward
		// text is set.
		Assert.True(TapdaqManager.Instance.IsRewardedAdReady());
		ads.ShowOverAll();
		ads.ShowRewardedVideo();
		Assert.True(ads.overallImg.sprite != null && !TapdaqManager.Instance.IsRewardedAdReady() && ads.rewardtxt.text == "Reward:==1");
		// The offer panel's load takes one step to switch to build index 2.
		Add<OffersPanel>("Offers").LoadLevel();
		Engine.Step(1f / 60);
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void EpisodeTwoUnlocksOnlyWhenTheStoreAnswersPaid()
	{
		var menu = Add<UnlockLevels>("Unlock", u => u.waitingBG = Hidden("Waiting"));
		var hidden = Add<UnlockLevels>("HiddenUnlock", u => u.waitingBG = Hidden("HiddenWaiting"));
		hidden.gameObject.SetActive(false);
		// Without payment, the episode stays 1, no wait screen shows and no scene loads.
		menu.InAppLevels();
		Engine.Step(1f / 60);
		Assert.True(Constant.CurrEP == 1 && !menu.waitingBG.activeSelf && SceneManager.GetActiveScene().name == "");
		Prime31.Store.paid = true;
		menu.InAppLevels();
		// Once paid, episode 2 is set and only the active menu shows its wait screen. The gameplay
		// scene loads on the next step.
		Assert.True(Constant.CurrEP == 2 && menu.waitingBG.activeSelf && !hidden.waitingBG.activeSelf);
		Engine.Step(1f / 60);
		Assert.Equal(Constant.SCENE.GAME_PLAY, SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void APinShowsThePlaceButtonAndTheImageEmpties()
	{
		var hud = Add<TestHud>(Obj("HUD", "HUD"), h => { h.interactionBtn = Hidden("PlaceBtn"); h.filledImage = Add<Image>("Fill"); });
		var detector = Add<DetectPinObject>(Zone("Detector"));
		var pin = Body("Pin", "pinObject", new Vector3(5, 0, 0));
		// The button shows while the pin is inside the detector zone and hides when it moves out.
		MoveTo(pin, Vector3.zero);
		Assert.True(hud.interactionBtn.activeSelf);
		MoveTo(pin, new Vector3(5, 0, 0));
		Assert.False(hud.interactionBtn.activeSelf);
		detector.PlacePinObject();
		hud.ImageFilling();
		Engine.Run(1);
		// Placing the pin turns the detector off. After one second the fill is between 0.3 and
		// 0.5, and after two seconds it is empty.
		Assert.True(!detector.gameObject.activeSelf && hud.filledImage.fillAmount > 0.3f && hud.filledImage.fillAmount < 0.5f);
		Engine.Run(1);
		Assert.True(hud.filledImage.fillAmount < 0.001f);
	}

	[Fact]
	public void ARandomPointIsFoundOnTheGroundWithinRange()
	{
		var finder = Add<RandomPointsOnNavMesh>(Obj("Finder", at: new Vector3(30, 0.5f, 30)));
		Engine.Run(1);
		// The private finalPoint must be on the ground (y = 0) and within 10 units of the finder's
		// spot beneath it.
		var point = (Vector3)typeof(RandomPointsOnNavMesh).GetField("finalPoint", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(finder);
		Assert.True(point.y == 0 && Vector3.Distance(point, new Vector3(30, 0, 30)) <= 10);
	}
}
