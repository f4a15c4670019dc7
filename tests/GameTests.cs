/*
 * Plays the game through the Game harness and checks what appears on screen and what reaches the
 * console. Each test builds a scene by name, then drives it with text commands such as click,
 * wait, tap, send, gui, pause, resume and escape. Game.Screen() maps a path to the shown value,
 * and Shown reads from that map. Play, Roll, RunOutOfTime and ReachEndScreen put the game into a
 * known state first. Parallel runs are disabled because the tests share PlayerPrefs,
 * AudioListener.volume, Console output and the static _instance fields.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the scene as the example builds it, with its commands, from an empty PlayerPrefs.
public class GameTests
{
	/// <summary>
	/// Receives everything written to Console, including the Android and SDK call lines that the
	/// tests search with Contains or EndsWith.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	Game game;

	/// <summary>
	/// xUnit builds a new instance for each test, so this resets shared state every time. A mute
	/// test leaves the volume at 0 and other tests store HistoryScore, so without the reset the
	/// results would depend on test order.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		AudioListener.volume = 1;
		Console.SetOut(output);
	}

	/// <summary>
	/// Returns null when the path is not on screen. Tests use Assert.Null on it to prove that
	/// something is hidden.
	/// </summary>
	static string Shown(string path)
	{
		return Game.Screen().TryGetValue(path, out string value) ? value : null;
	}

	/// <summary>
	/// Matches the exact GameObject name. First throws if no tk2dUIItem has that name.
	/// </summary>
	static tk2dUIItem Button(string name)
	{
		return Object.FindObjectsOfType(typeof(tk2dUIItem)).Cast<tk2dUIItem>().First(b => b.name == name);
	}

	/// <summary>
	/// StartBringsTheGameHalfASecondLater shows the game only appears after a short wait. The 0.5 s
	/// wait here leaves the playing scene ready before any command.
	/// </summary>
	void Play()
	{
		game = new Game("SanPang");
		game.Run("click Start");
		game.Run("wait 0.5");
	}

	/// <summary>
	/// The slot with the smallest world x is the one the player acts on. After a knock the row
	/// shifts, so the front slot changes.
	/// </summary>
	static GameObject Front()
	{
		return Items._instance.items.OrderBy(slot => slot.transform.position.x).First();
	}

	// Turns the front slot off and on, so that it rolls again, until it holds that item (and sprite).
	static GameObject Roll(string item, string sprite = null)
	{
		// Gives up after 500 tries. A rare item or sprite that never comes up then fails the test
		// instead of hanging it.
		GameObject slot = Front();
		for (int i = 0; i < 500; i++)
		{
			// Turning the slot off and back on makes it roll its contents again.
			slot.SetActive(false);
			slot.SetActive(true);
			// Each slot holds one child per item kind, and the active child is the one that was
			// rolled. A null sprite accepts any sprite of that item.
			GameObject held = slot.transform.FindChild(item).gameObject;
			if (held.activeSelf && (sprite == null || held.GetComponent<tk2dSprite>().CurrentSprite.name == sprite)) return held;
		}
		throw new InvalidOperationException("no " + item + " " + sprite);
	}

	void RunOutOfTime()
	{
		// The bar shows as width x height, with height 32 as in TimePlusKeepsTheBarWithin0And450,
		// so "0x32" means an empty bar. The cap of 600 steps of 0.1 s allows 60 s, more than the
		// 45 s a full bar lasts.
		for (int i = 0; i < 600 && Shown("TimeGold/TimeLine") != "0x32"; i++) game.Run("wait 0.1");
	}

	/// <summary>
	/// One normal rock is broken so the end screen has a brick, a meter and gold to tally. The 2 s
	/// wait makes the tap late enough to count, which a tap 1 s after time out does not.
	/// </summary>
	void ReachEndScreen()
	{
		Play();
		Roll("Rock", "NormalRock");
		game.Run("click Knock");
		RunOutOfTime();
		game.Run("wait 2");
		game.Run("tap");
		game.Run("wait 4");
	}

	static float TimeLeft()
	{
		// The time bar width is the time left. 450 is full and it drops 10 per second, as
		// TimeRunsOutThenOnlyALateTapOpensTheEndScreen shows.
		return GameManager._instance.timeline.dimensions.x;
	}

	[Fact]
	public void StartScreenShowsStoredBestAndMute()
	{
		game = new Game("SanPang");
		// With empty PlayerPrefs the best score is 0 and sound is on.
		Assert.Equal("0", Shown("StartScreen/Best"));
		Assert.Equal("声音", Shown("StartScreen/Mute"));
		Assert.Equal(1, AudioListener.volume);

		PlayerPrefs.SetInt("HistoryScore", 777);
		// A stored MuteNum of 0 means muted, so the new Game must start with volume 0.
		PlayerPrefs.SetInt("MuteNum", 0);
		game = new Game("SanPang");
		Assert.Equal("777", Shown("StartScreen/Best"));
		Assert.Equal("777", Shown("StartScreen/BestShadow"));
		Assert.Equal("静音", Shown("StartScreen/Mute"));
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void MuteShowsPressedTogglesAndIsStored()
	{
		game = new Game("SanPang");
		Button("Mute").Press();
		// The step between Press and Release lets the pressed sprite be drawn. The toggle itself
		// happens on Release.
		Engine.Step();
		Assert.Equal("按下声音", Shown("StartScreen/Mute"));
		Button("Mute").Release();
		Assert.Equal("静音", Shown("StartScreen/Mute"));
		Assert.Equal(0, AudioListener.volume);
		// The default of 1 makes a 0 result prove the value was stored, not missing.
		Assert.Equal(0, PlayerPrefs.GetInt("MuteNum", 1));

		game = new Game("SanPang");
		Assert.Equal("静音", Shown("StartScreen/Mute"));
		game.Run("click Mute");
		Assert.Equal("声音", Shown("StartScreen/Mute"));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void ShareReachesAndroidWithTextAndEmptyTitle()
	{
		game = new Game("SanPang");
		game.Run("click Share");
		Assert.Contains("currentActivity.openShare(三胖都去挖矿了，你还在等什么？还不去挖？, )", output.ToString());
	}

	[Fact]
	public void StartBringsTheGameHalfASecondLater()
	{
		game = new Game("SanPang");
		game.Run("click Start");
		// Right after the click the game is not shown yet, and the 0.4 s wait below brings it in.
		Assert.Null(Shown("SanPang"));
		Assert.True(GameObject.Find("Tail").transform.position.y > -12);
		game.Run("wait 0.4");
		Assert.Equal("SanPang", Shown("SanPang"));
		Assert.Equal("Knock1", Shown("ActionControl/Knock"));
		Assert.Null(Shown("StartScreen/Best"));
		Assert.Equal("onGameBGM", GameObject.Find("GameManager").GetComponent<AudioSource>().clip.name);
		game.Run("wait 1");
		// One second of play has already cut the bar below full.
		Assert.True(TimeLeft() < 450);
	}

	[Fact]
	public void KnockBreaksANormalRockAndTheRowMoves()
	{
		Play();
		GameObject front = Front();
		float frontX = front.transform.position.x;
		Roll("Rock", "NormalRock");
		game.Run("click Knock");
		Assert.Equal("100", Shown("Score/GoldenNum"));
		Assert.Equal("1m", Shown("Score/MeterNum"));
		Assert.Equal(1, ScoreManager._instance.brickNum);
		// The knocked slot moves 8.4 to the right while another slot takes the front position, so
		// the row advances by one.
		Assert.Equal(frontX + 8.4f, front.transform.position.x, 3);
		Assert.Equal(frontX, Front().transform.position.x, 3);
		Assert.Equal(new[] { -0.8f, 12f }, Object.FindObjectsOfType(typeof(BG)).Select(bg => ((BG)bg).transform.position.x).OrderBy(x => x).ToArray());
		Assert.Equal(1, SanPang._instance.gao.transform.position.y, 3);
	}

	[Fact]
	public void RockLivesAndStages()
	{
		Play();
		Roll("Rock", "GoldenRock");
		string slot = "Items/" + Front().name + "/Rock";
		game.Run("click Knock");
		// A golden rock shows stage 1 and 2 on the first two knocks and breaks on the third.
		Assert.Equal("GoldenRock1", Shown(slot));
		game.Run("click Knock");
		Assert.Equal("GoldenRock2", Shown(slot));
		game.Run("click Knock");
		Assert.Equal("300", Shown("Score/GoldenNum"));
		Assert.Equal(1, ScoreManager._instance.gBrickNum);

		GameObject rock = Roll("Rock", "BigGoldenRock");
		slot = "Items/" + Front().name + "/Rock";
		// The wait lets the big golden rock's shine light all its stars before knocking.
		game.Run("wait 3");
		Assert.All(rock.GetComponent<Rock>().shine.GetComponent<LittleShine>().stars, star => Assert.True(star.activeInHierarchy));
		// A big golden rock passes through nine stages and breaks on the tenth knock, bringing the
		// gold to 1800.
		for (int i = 1; i <= 9; i++)
		{
			game.Run("click Knock");
			Assert.Equal("BigGoldenRock" + i, Shown(slot));
		}
		game.Run("click Knock");
		Assert.Equal("1800", Shown("Score/GoldenNum"));
		Assert.Equal(1, ScoreManager._instance.bigGBrickNum);
		Assert.Equal("2m", Shown("Score/MeterNum"));
	}

	[Fact]
	public void WaterCyclesMushroomsWashesGoldAndLeavesNormalRocks()
	{
		Play();
		GameObject mushroom = Roll("Mushroom");
		string path = "Items/" + Front().name + "/Mushroom";
		// Blue appears twice so the lookup always has a next entry. For example, Green at index 3
		// is followed by cycle[4], Blue.
		string[] cycle = { "Blue", "Red", "Gray", "Green", "Blue" };
		for (int i = 0; i < 4; i++)
		{
			string next = cycle[Array.IndexOf(cycle, Shown(path)) + 1];
			game.Run("click Water");
			Assert.Equal(next, Shown(path));
		}

		Roll("Rock", "NormalRock");
		game.Run("click Water");
		// Watering a normal rock does not advance the meter, while watering a golden rock advances
		// it but gives no gold.
		Assert.Equal("0m", Shown("Score/MeterNum"));
		Roll("Rock", "GoldenRock");
		game.Run("click Water");
		Assert.Equal("1m", Shown("Score/MeterNum"));
		Assert.Equal("0", Shown("Score/GoldenNum"));
	}

	[Fact]
	public void KnockedMushroomsTakeOrGiveTimeOrScore()
	{
		Play();
		Roll("Mushroom", "Blue");
		float before = TimeLeft();
		game.Run("click Knock");
		// A blue mushroom costs at least 45 of bar width, 4.5 s.
		Assert.True(TimeLeft() <= before - 45);
		Assert.Equal("SanPangBoom", Shown("SanPang anim"));
		Assert.Equal("1m", Shown("Score/MeterNum"));

		game.Run("wait 2");
		Roll("Mushroom", "Red");
		before = TimeLeft();
		game.Run("click Knock");
		Assert.True(TimeLeft() >= before + 40);
		Assert.True(SanPang._instance.heart.activeSelf);
		// The heart shows for less than 0.6 s and then sits back at local y -0.5.
		game.Run("wait 0.6");
		Assert.False(SanPang._instance.heart.activeSelf);
		Assert.Equal(-0.5f, SanPang._instance.heart.transform.localPosition.y);

		Roll("Mushroom", "Green");
		game.Run("click Knock");
		Assert.Equal("1500", Shown("Score/GoldenNum"));
	}

	[Fact]
	public void KnockedBombCostsTimeAndBlocksClicksWateredBombGoesFree()
	{
		Play();
		GameObject bomb = Roll("Bomb");
		float before = TimeLeft();
		game.Run("click Knock");
		Assert.Equal(1, ScoreManager._instance.bombNum);
		Assert.True(TimeLeft() <= before - 45);
		// A knocked bomb blocks input. Meanwhile the meter only advances after its animation,
		// between 0.1 s and 0.35 s later.
		Assert.False(GameManager._instance.clickable);
		game.Run("wait 0.1");
		Assert.Equal("Bommm", bomb.GetComponent<tk2dSpriteAnimator>().CurrentClipName);
		Assert.Equal("0m", Shown("Score/MeterNum"));
		game.Run("wait 0.25");
		Assert.Equal("1m", Shown("Score/MeterNum"));

		Roll("Rock", "NormalRock");
		// While blocked, a knock on a normal rock earns nothing. Input returns within 1.6 s.
		game.Run("click Knock");
		Assert.Equal("0", Shown("Score/GoldenNum"));
		game.Run("wait 1.6");
		Assert.True(GameManager._instance.clickable);

		Roll("Bomb");
		before = TimeLeft();
		game.Run("click Water");
		Assert.Equal("2m", Shown("Score/MeterNum"));
		Assert.Equal(1, ScoreManager._instance.bombNum);
		// A watered bomb advances the meter but neither counts as a bomb nor costs time.
		Assert.True(TimeLeft() > before - 45);
	}

	[Fact]
	public void BombButtonRerollsTheRowAndCountsTenSeconds()
	{
		Play();
		while (Time.timeSinceLevelLoad % 1 < 0.85f) Engine.Step();
		// Every slot is marked first, so no marker left on screen after the click shows that every
		// slot rolled again.
		foreach (GameObject slot in Items._instance.items)
		{
			slot.transform.FindChild("Rock").GetComponent<tk2dSprite>().SetSprite("Marker");
			slot.transform.FindChild("Mushroom").GetComponent<tk2dSprite>().SetSprite("Marker");
		}
		game.Run("click Bomb");
		Assert.DoesNotContain("Marker", Game.Screen().Values);
		Assert.Equal("10", Shown("ActionControl/BombCount"));
		Assert.Equal("炸弹1", Shown("ActionControl/Bomb"));
		Assert.NotNull(Shown("BombAnims/Boom1 anim"));
		// The count drops one per second: 9 after 0.9 s, 1 after 9.8 s, and gone after 9.9 s, when
		// the button sprite changes.
		game.Run("wait 0.9");
		Assert.Equal("9", Shown("ActionControl/BombCount"));
		game.Run("wait 8.9");
		Assert.Equal("1", Shown("ActionControl/BombCount"));
		game.Run("wait 0.1");
		Assert.Null(Shown("ActionControl/BombCount"));
		Assert.Equal("炸弹2", Shown("ActionControl/Bomb"));
	}

	[Fact]
	public void BombButtonIgnoredWhileCountingAndInGoldenMode()
	{
		Play();
		game.Run("click Bomb");
		game.Run("wait 2");
		game.Run("click Bomb");
		// The second click at 2 s does not restart the count. It shows 8, not 10.
		Assert.Equal("8", Shown("ActionControl/BombCount"));

		game.Run("wait 8");
		Roll("Mushroom", "Gray");
		game.Run("click Knock");
		// Golden mode ignores the button, so no count appears.
		game.Run("click Bomb");
		Assert.Null(Shown("ActionControl/BombCount"));
	}

	[Fact]
	public void GrayMushroomStartsGoldenModeForGoldenTime()
	{
		Play();
		Roll("Mushroom", "Gray");
		game.Run("click Knock");
		// In golden mode the items are hidden and golden bricks take their place.
		Assert.False(GameManager._instance.items.activeSelf);
		Assert.Equal("GoldenBrick", Shown("GoldenBricks/Brick1"));
		tk2dTiledSprite goldLine = GameManager._instance.timeGold.GetComponent<TimeCount>().goldLine;
		Assert.True(goldLine.dimensions.x < 450);
		// After a reset and one second, the gold line must read exactly 351.
		TimeCount._instance.ResetGoldenTime();
		game.Run("wait 1");
		Assert.Equal(351, goldLine.dimensions.x);
		float strip = GameObject.Find("Strip1").transform.position.x;
		game.Run("click Knock");
		Assert.Equal("150", Shown("Score/GoldenNum"));
		Assert.Equal("2m", Shown("Score/MeterNum"));
		// A knock in golden mode gives 150 gold and a meter, and moves the strip left.
		Assert.True(GameObject.Find("Strip1").transform.position.x < strip);
		// When golden time ends, the items return and the bricks go.
		game.Run("wait 5");
		Assert.True(GameManager._instance.items.activeSelf);
		Assert.Null(Shown("GoldenBricks/Brick1"));
	}

	[Fact]
	public void TimeRunsOutThenOnlyALateTapOpensTheEndScreen()
	{
		Play();
		float before = TimeLeft();
		game.Run("wait 0.5");
		// Half a second takes exactly 5 of bar width, so a full 450 bar lasts 45 s.
		Assert.Equal(before - 5, TimeLeft());
		RunOutOfTime();
		Assert.Equal("SaQian", Shown("SanPang anim"));
		game.Run("click Knock");
		// After time out a knock is ignored and the button does not change.
		Assert.Equal("Knock1", Shown("ActionControl/Knock"));
		game.Run("wait 1");
		Assert.Equal(-0.4f, GameObject.Find("TimeOver").transform.position.y, 3);
		// A tap 1 s after time out does not open the end screen, but a later tap does and hides
		// the controls.
		game.Run("tap");
		game.Run("wait 1");
		Assert.False(GameManager._instance.endScreen.activeSelf);
		game.Run("tap");
		game.Run("wait 0.6");
		Assert.True(GameManager._instance.endScreen.activeSelf);
		Assert.Null(Shown("ActionControl/Knock"));
	}

	[Fact]
	public void TimePlusKeepsTheBarWithin0And450()
	{
		Play();
		tk2dTiledSprite bar = GameManager._instance.timeline;
		bar.dimensions = new Vector2(440, 32);
		// TimePlus clamps the result: 440 + 20 gives 450, 10 − 30 gives 0, and 100 + 45 gives 145.
		TimeCount.TimePlus(bar, 20);
		Assert.Equal(450, bar.dimensions.x);
		bar.dimensions = new Vector2(10, 32);
		TimeCount.TimePlus(bar, -30);
		Assert.Equal(0, bar.dimensions.x);
		bar.dimensions = new Vector2(100, 32);
		TimeCount.TimePlus(bar, 45);
		Assert.Equal(145, bar.dimensions.x);
	}

	[Fact]
	public void EndScreenTalliesRowsAndKeepsTheBest()
	{
		ReachEndScreen();
		Assert.Equal("1", Shown("EndScreen/Brick/Num"));
		Assert.Equal("50", Shown("EndScreen/Brick/Score"));
		Assert.Equal("1", Shown("EndScreen/Meter/Num"));
		Assert.Equal("10", Shown("EndScreen/Meter/Score"));
		Assert.Equal("0", Shown("EndScreen/Bomb/Score"));
		// The final score 160 is the brick score 50, plus the meter score 10, plus the bomb score
		// 0, plus the 100 gold from the rock.
		Assert.Equal("160", Shown("EndScreen/Final"));
		Assert.Equal("160", Shown("EndScreen/History"));
		Assert.Equal(160, PlayerPrefs.GetInt("HistoryScore", 0));
		Assert.Equal("BreakScore", Shown("EndScreen/BreakScore"));
		// Only the row's local x is checked, after the end screen has been shown for 4 s.
		Assert.Equal(-2, GameManager._instance.endScreen.transform.FindChild("Meter").localPosition.x, 3);
		Assert.NotEqual("20x12", Shown("EndScreen/Back"));
		game.Run("click EndShare");
		Assert.Contains("openShare(我在三胖的带领下挖到了160个金币，还差一点就能造核弹了，嗯~, )", output.ToString());
	}

	[Fact]
	public void BestKeptOnlyWhenBeaten()
	{
		// A stored best above the final score stays in place, and the break-record label stays
		// hidden.
		PlayerPrefs.SetInt("HistoryScore", 10000);
		ReachEndScreen();
		Assert.Equal("160", Shown("EndScreen/Final"));
		Assert.Equal("10000", Shown("EndScreen/History"));
		Assert.Equal(10000, PlayerPrefs.GetInt("HistoryScore", 0));
		Assert.Null(Shown("EndScreen/BreakScore"));
	}

	[Fact]
	public void ContinueShowsApmThenReplays()
	{
		ReachEndScreen();
		// The first Continue shows the APM board and the second goes back to the start screen with
		// the new best.
		game.Run("click Continue");
		game.Run("wait 1.5");
		Assert.Equal("1", Shown("EndScreen/APMBoard/APM"));
		Assert.Equal("18", Shown("EndScreen/APMBoard/Percent"));
		Assert.Equal(0, GameObject.Find("APMBoard").transform.position.x, 3);
		game.Run("click Continue");
		game.Run("wait 0.3");
		Assert.Equal("160", Shown("StartScreen/Best"));
		Assert.Null(Shown("EndScreen/Final"));
	}

	[Fact]
	public void ApmBands()
	{
		game = new Game("SanPang");
		GameObject end = GameManager._instance.endScreen;
		// Each pair is an APM and its expected percent. 150, 200 and 300 start new bands, and 199
		// and 299 still belong to the band below.
		var bands = new[] { (149, "18"), (150, "36"), (199, "36"), (200, "55"), (250, "87"), (299, "87"), (300, "94") };
		foreach (var (apm, percent) in bands)
		{
			end.SendMessage("SetAPMPercent", apm);
			Assert.Equal(percent, end.GetComponent<EndScreenManager>().APMPercent.text);
		}
	}

	[Fact]
	public void EscapeQuits()
	{
		game = new Game("SanPang");
		game.Run("escape");
		// Escape ends the game and reports the process kill to the analytics SDK first.
		Assert.True(game.Ended);
		Assert.Contains("UMGameAgent.onKillProcess(currentActivity)", output.ToString());
	}

	[Fact]
	public void OneSdkInitialisesAnalyticsAndSharingAndFollowsPauses()
	{
		game = new Game("SanPang");
		// Startup sends init, startLevel, onResume and initShare in this order. Carriage returns
		// are stripped so the match does not depend on the platform's line endings.
		Assert.Contains("UMGameAgent.init(currentActivity)\nAndroid: com.umeng.analytics.game.UMGameAgent.startLevel(Game)\n"
			+ "Android: com.umeng.analytics.game.UMGameAgent.onResume(currentActivity, YOUR_UMENG_APPKEY, 360)\n"
			+ "Android: currentActivity.initShare(YOUR_UMENG_APPKEY, 分享标题, 分享内容, http://www.game-studio.example, True, True, True)",
			output.ToString().Replace("\r", ""));
		game.Run("resume");
		Assert.EndsWith("UMGameAgent.onResume(currentActivity, YOUR_UMENG_APPKEY, 360)\n", output.ToString().Replace("\r", ""));
		game.Run("pause");
		game.Run("resume");
		Assert.EndsWith("onPause(currentActivity)\nAndroid: com.umeng.analytics.game.UMGameAgent.onResume(currentActivity, YOUR_UMENG_APPKEY, 360)\n",
			output.ToString().Replace("\r", ""));
		// Reloading the scene must leave one EasySDK and must not initialise the analytics again.
		Application.LoadLevel("SanPang");
		Engine.Step();
		Engine.Step();
		Assert.Single(Object.FindObjectsOfType(typeof(EasySDK)));
		Assert.Single(output.ToString().Split('\n'), line => line.Contains("UMGameAgent.init"));
	}

	[Fact]
	public void SdkCallsReachAndroidAndPurchasesAnswerUnpaid()
	{
		game = new Game("SanPang");
		EasySDK.CallFeedBack();
		EasySDK.CallPurchases("CODE");
		EasySDK.CallInitAds(3);
		EasySDK.CallShowAds();
		EasySDK.CallHideAds();
		SSWPlatform.InitSSW("id", "secret");
		SSWPlatform.ReportScore("160");
		SSWPlatform.ShowRank();
		SSWPlatform.ShowRank(true);
		SSWPlatform.ShowRank(false, "week");
		// A purchase is answered at once as failed with the reason unpaid.
		string[] expected = { "ShowFeedback()", "purchases(CODE)", "PayFailedunpaid", "initAds(3)", "showAds()", "hideAds()",
			"SSWInit(id, secret)", "SSWUpdateScore(160)", "SSWShowRank()", "SSWShowRank(True)", "SSWShowRank(False, week)" };
		foreach (string line in expected) Assert.Contains(line, output.ToString());
	}

	[Fact]
	public void AndroidMessagesToEasySdk()
	{
		game = new Game("SanPang");
		// Messages sent to EasySDK as if from Android are turned into Android calls or into
		// callback lines in the output.
		game.Run("send EasySDK SSWSdkConfig portrait");
		game.Run("send EasySDK ShareCallBackSuccess");
		game.Run("send EasySDK ShareCallBackFailed");
		game.Run("send EasySDK PaySuccess CODE");
		game.Run("send EasySDK PayFailed why");
		string[] expected = { "currentActivity.SSWInit(YOUR_SSW_APPID, )", "UnityShareCallBackSuccess", "UnityShareCallBackFailed", "PaySuccessCODE", "PayFailedwhy" };
		foreach (string line in expected) Assert.Contains(line, output.ToString());
	}

	[Fact]
	public void DemoButtonsCallTheSdk()
	{
		game = new Game("Demo");
		// The Demo scene's GUI buttons reach the same SDK calls.
		game.Run("gui Share");
		game.Run("gui Feedback");
		game.Run("gui MMPay");
		string[] expected = { "openShare(分享内容, 标题)", "currentActivity.ShowFeedback()", "purchases(YOUR_MM_PAYCODE)", "PayFailedunpaid" };
		foreach (string line in expected) Assert.Contains(line, output.ToString());
	}
}
