// The host's part of the scenes SanPang and Demo: the objects that the Unity scenes hold, their
// scripts and every public field that a script reads, wired as the scene would. Art is a blank
// placeholder: a sprite is its name.
using UnityEngine;

/// <summary>
/// Builders for the two scenes. Register has to run before Engine.LoadScene, which calls the
/// builder stored under the scene's name and throws KeyNotFoundException for a name never
/// registered.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("SanPang", BuildSanPang);
		Engine.RegisterScene("Demo", BuildDemo);
	}

	/// <summary>
	/// Parents first, then sets localPosition, so x, y and z are relative to the parent. Setting
	/// the parent converts the new object's zero position to keep it fixed in world space, and the
	/// next step overwrites that. For example, Slot2 at 1.2 under Items at (-3, -1) ends at world
	/// (-1.8, -1).
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y, float z = 0, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		// Nothing is woken here while a scene builds, because MonoBehaviour.Refresh returns early
		// during building. Awake and OnEnable wait for LoadScene's pass after the builder returns.
		// An object made inactive gets neither until something activates it.
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The component goes on a new object that is always active. Its name is the object's name,
	/// since Component.name reads through to the GameObject.
	/// </summary>
	static T Make<T>(string name, GameObject parent, float x, float y) where T : Component, new()
	{
		return Make(name, parent, x, y).AddComponent<T>();
	}

	static tk2dTextMesh Text(string name, GameObject parent, float x, float y)
	{
		return Make<tk2dTextMesh>(name, parent, x, y);
	}

	/// <summary>
	/// The tk2dUIItem sits on the same object as the sliced sprite, so GetComponent on the image
	/// finds it, and Game.Click finds it by the object's name. Mute gets an empty sprite name,
	/// which Game.Screen skips, so Mute shows nothing until a script sets a sprite.
	/// </summary>
	static tk2dSlicedSprite Button(string name, GameObject parent, float x, float y, string sprite)
	{
		var image = Make<tk2dSlicedSprite>(name, parent, x, y);
		image.SetSprite(sprite);
		image.gameObject.AddComponent<tk2dUIItem>();
		return image;
	}

	static tk2dSprite Sprite(string name, GameObject parent, float x, float y, string sprite)
	{
		var image = Make<tk2dSprite>(name, parent, x, y);
		image.SetSprite(sprite);
		return image;
	}

	/// <summary>
	/// Game.Screen prints these dimensions rounded to whole numbers, so a new TimeLine shows as
	/// 450x32.
	/// </summary>
	static tk2dTiledSprite Bar(string name, GameObject parent, float x, float y, float width, float height)
	{
		var bar = Make<tk2dTiledSprite>(name, parent, x, y);
		bar.dimensions = new Vector2(width, height);
		return bar;
	}

	/// <summary>
	/// A clip is only a named object, and the host's AudioSource plays nothing, so no sound comes
	/// from these.
	/// </summary>
	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	static void BuildDemo()
	{
		Make<EasySDK>("EasySDK", null, 0, 0);
		Make<Demo>("Demo", null, 0, 0);
	}

	static void BuildSanPang()
	{
		// Component.audio returns GetComponent<AudioSource>(), so a script on this object that
		// uses audio finds this source.
		var gameManager = Make<GameManager>("GameManager", null, 0, 0);
		gameManager.gameObject.AddComponent<AudioSource>();
		Make<EasySDK>("EasySDK", null, 0, 0);
		var bgControl = Make<BGControl>("BGControl", null, 0, 0).gameObject;
		// BGControl sits at the origin, so the two BG pieces are at world (0, -2.8) and (12.8,
		// -2.8).
		Make<BG>("BG", bgControl, 0, -2.8f);
		Make<BG>("BG", bgControl, 12.8f, -2.8f);

		var startScreen = Make<StartScreenManager>("StartScreen", null, 0, 0);
		var start = startScreen.gameObject;
		startScreen.startImage = Button("Start", start, 0, 0, "开始");
		startScreen.muteImage = Button("Mute", start, 3, -3, string.Empty);
		startScreen.shareImage = Button("Share", start, -3, -3, "分享");
		startScreen.startButton = startScreen.startImage.GetComponent<tk2dUIItem>();
		startScreen.muteButton = startScreen.muteImage.GetComponent<tk2dUIItem>();
		startScreen.shareButton = startScreen.shareImage.GetComponent<tk2dUIItem>();
		startScreen.BestScore = Text("Best", start, 0, 3);
		startScreen.bestShadow = Text("BestShadow", start, 0.05f, 2.95f);
		startScreen.tail = Make("Tail", null, 0, -12, -9.6f);
		var timeOver = Make("TimeOver", null, 0, 8, -7);

		var score = Make<ScoreManager>("Score", null, 0, 5);
		score.meterNum = Text("MeterNum", score.gameObject, -3, 0);
		score.meterS = Text("MeterS", score.gameObject, -2.95f, -0.05f);
		score.goldenNum = Text("GoldenNum", score.gameObject, 3, 0);
		score.goldenS = Text("GoldenS", score.gameObject, 3.05f, -0.05f);

		// TimeGold starts inactive, so TimeCount is not woken at load. Its Awake comes the first
		// time the object becomes active in the hierarchy.
		var timeGold = Make("TimeGold", null, 0, 4, 0, false);
		var timeCount = timeGold.AddComponent<TimeCount>();
		timeCount.timeLine = Bar("TimeLine", timeGold, 0, 0, 450, 32);
		timeCount.goldLine = Bar("GoldLine", timeGold, 0, -0.5f, 450, 32);
		timeCount.timeCount = 5;
		timeCount.goldTimeCount = 9;

		// The row: 8 slots 1.2 apart, the front one at (-3, -1); lastPos is one step past the last.
		var items = Make<Items>("Items", null, -3, -1);
		items.lastPos = new Vector3(9.6f, 0, 0);
		items.transDis = 1.2f;
		items.items = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			// Slot i sits at local x 1.2 * i, so Slot8 ends at world (5.4, -1).
			var slot = Make<ItemController>("Slot" + (i + 1), items.gameObject, 1.2f * i, 0);
			slot.rNum = 6;
			slot.mNum = 8;
			items.items[i] = slot.gameObject;
			// Rock, Mushroom and Bomb share the slot's position and each has a 1 by 1 box. Any two
			// of them active together therefore overlap, and the host sends both OnTriggerEnter2D.
			// Boxes in neighbouring slots never overlap, because 1.2 * 2 = 2.4 is not under 1 + 1.
			var rock = Make<Rock>("Rock", slot.gameObject, 0, 0);
			rock.gameObject.AddComponent<tk2dSprite>();
			rock.gameObject.AddComponent<BoxCollider2D>();
			rock.nrLifeNum = 0;
			rock.grLifeNum = 2;
			rock.bgrLifeNum = 9;
			// Shine and its stars start inactive, so they stay out of Game.Screen until activated.
			rock.shine = Make("Shine", rock.gameObject, 0, 0, 0, false);
			var littleShine = rock.shine.AddComponent<LittleShine>();
			littleShine.stars = new GameObject[3];
			for (int s = 0; s < 3; s++)
			{
				// Star x is 0.3 * s - 0.3, which gives -0.3, 0 and 0.3.
				littleShine.stars[s] = Make("Star" + (s + 1), rock.shine, 0.3f * s - 0.3f, 0.3f, 0, false);
				littleShine.stars[s].AddComponent<tk2dSpriteAnimator>();
			}
			var mushroom = Make<Mushroom>("Mushroom", slot.gameObject, 0, 0).gameObject;
			mushroom.AddComponent<tk2dSprite>();
			mushroom.AddComponent<BoxCollider2D>();
			var bomb = Make<Bomb>("Bomb", slot.gameObject, 0, 0).gameObject;
			bomb.AddComponent<tk2dSpriteAnimator>();
			bomb.AddComponent<BoxCollider2D>();
		}

		var actionControl = Make("ActionControl", null, 0, -4, 0, false).AddComponent<ActionControl>();
		var action = actionControl.gameObject;
		action.AddComponent<AudioSource>();
		actionControl.qiaoImage = Button("Knock", action, 3, 0, "Knock1");
		actionControl.shuiImage = Button("Water", action, 5, 0, "Water1");
		actionControl.bombImage = Button("Bomb", action, -5, 0, "炸弹2");
		actionControl.qiaoButton = actionControl.qiaoImage.GetComponent<tk2dUIItem>();
		actionControl.shuiButton = actionControl.shuiImage.GetComponent<tk2dUIItem>();
		actionControl.bombButton = actionControl.bombImage.GetComponent<tk2dUIItem>();
		actionControl.bombCount = Text("BombCount", action, -5, 0.5f);
		// Game.Screen lists only components on objects active in the hierarchy, so the BombCount
		// text appears only once the object is shown.
		actionControl.bombCount.gameObject.SetActive(false);
		actionControl.items = items.gameObject;
		actionControl.booom = Clip("booom");

		// Gao and Shui stand 2 above the front item, so that the 2-unit step of Knock or Water reaches it alone.
		var sanPangObject = Make("SanPang", null, -4.5f, 0, 0, false);
		var sanPang = sanPangObject.AddComponent<SanPang>();
		sanPangObject.AddComponent<tk2dSprite>().SetSprite("SanPang");
		sanPangObject.AddComponent<tk2dSpriteAnimator>();
		sanPangObject.AddComponent<AudioSource>();
		// Make<BoxCollider2D> returns the box itself. Gao and Shui share one spot, so while both
		// are active they also overlap each other.
		sanPang.gao = Make<BoxCollider2D>("Gao", sanPangObject, 1.5f, 1);
		sanPang.shui = Make<BoxCollider2D>("Shui", sanPangObject, 1.5f, 1);
		sanPang.heart = Make("Heart", sanPangObject, 1.35f, -0.5f, -2, false);
		sanPang.heart.AddComponent<tk2dSprite>().SetSprite("Heart");
		sanPang.GoldenCoin = Make<ParticleSystem>("GoldenCoin", sanPangObject, 1.5f, 0);
		sanPang.GoldenBrick = Make<ParticleSystem>("GoldenBrick", sanPangObject, 1.5f, 0);
		sanPang.relaxTime = 0.22f;
		sanPang.qianS = Clip("qianS");
		sanPang.xiaoZhuanS = Clip("xiaoZhuanS");
		sanPang.daZhuanS = Clip("daZhuanS");
		sanPang.zhaDanS = Clip("zhaDanS");
		sanPang.yeaS = Clip("yeaS");
		sanPang.jinkuaiS = Clip("jinkuaiS");

		var goldens = Make("GoldenBricks", null, -3, -1, 0, false).AddComponent<Goldens>();
		goldens.lastPos = new Vector3(9.6f, 0, 0);
		goldens.transDis = 1.2f;
		goldens.items = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			// Every brick shows the sprite name GoldenBrick, so once active, Game.Screen prints
			// lines such as GoldenBricks/Brick1: GoldenBrick.
			goldens.items[i] = Sprite("Brick" + (i + 1), goldens.gameObject, 1.2f * i, 0, "GoldenBrick").gameObject;
			goldens.items[i].AddComponent<GoldenBrick>();
			goldens.items[i].AddComponent<BoxCollider2D>();
		}

		var goldenBG = Make("GoldenBG", null, 0, 0, 0, false);
		var strips = new GoldenBG[2];
		for (int i = 0; i < 2; i++)
		{
			// The strips sit at x 0 and 14.4. After the loop, each strip's otherBG is set to the
			// other strip's object.
			strips[i] = Sprite("Strip" + (i + 1), goldenBG, 14.4f * i, 2.3f, "GoldenBG").gameObject.AddComponent<GoldenBG>();
			strips[i].speed = -5;
		}
		strips[0].otherBG = strips[1].gameObject;
		strips[1].otherBG = strips[0].gameObject;

		var bombAnims = Make("BombAnims", null, 0, 0, 0, false).AddComponent<BombAnims>();
		bombAnims.bombAnim = new tk2dSpriteAnimator[3];
		for (int i = 0; i < 3; i++)
			bombAnims.bombAnim[i] = Make<tk2dSpriteAnimator>("Boom" + (i + 1), bombAnims.gameObject, 2.4f * i - 2.4f, -1);

		var endScreen = Make("EndScreen", null, 0, 0, 0, false).AddComponent<EndScreenManager>();
		var end = endScreen.gameObject;
		end.AddComponent<AudioSource>();
		string[] rows = { "Bomb", "Brick", "GoldBrick", "BigGoldBrick", "Meter" };
		endScreen.details = new GameObject[5];
		endScreen.detailNumT = new tk2dTextMesh[5];
		endScreen.detailScoreT = new tk2dTextMesh[5];
		for (int i = 0; i < 5; i++)
		{
			// Row i sits at y 3 - i, so Bomb is at 3 and Meter at -1. Each row holds Num and Score
			// texts, which Game.Screen shows under paths such as EndScreen/Bomb/Num.
			endScreen.details[i] = Make(rows[i], end, 5, 3 - i);
			endScreen.detailNumT[i] = Text("Num", endScreen.details[i], 0, 0);
			endScreen.detailScoreT[i] = Text("Score", endScreen.details[i], 2, 0);
		}
		endScreen.finalScoreT = Text("Final", end, 0, -3);
		endScreen.historyScoreT = Text("History", end, 0, -4);
		endScreen.APMBoard = Make("APMBoard", end, 10, 0);
		endScreen.APMText = Text("APM", endScreen.APMBoard, 0, 0);
		endScreen.APMPercent = Text("Percent", endScreen.APMBoard, 0, -1);
		endScreen.breakScore = Make("BreakScore", end, 2, -3, 0, false);
		endScreen.breakScore.AddComponent<BreakRecord>().speed = 90;
		endScreen.breakScore.AddComponent<tk2dSprite>().SetSprite("BreakScore");
		endScreen.shareButton = Button("EndShare", end, -3, -5, "分享").GetComponent<tk2dUIItem>();
		endScreen.continueButton = Button("Continue", end, 3, -5, "继续").GetComponent<tk2dUIItem>();
		endScreen.continueButton.gameObject.AddComponent<tk2dUISoundItem>().clickButtonSound = Clip("clickButtonSound");
		endScreen.backImage = Bar("Back", end, 0, 0, 20, 12);
		endScreen.backSpeed = 10;
		endScreen.dengdengdeng = Clip("dengdengdeng");
		endScreen.compSound = Clip("compSound");

		// GameManager is wired last, which works because no message is sent while building. Every
		// script's Awake, run by LoadScene after this builder returns, sees all fields already
		// set.
		gameManager.timeline = timeCount.timeLine;
		gameManager.timeGold = timeGold;
		gameManager.actioncontroller = action;
		gameManager.startScreen = start;
		gameManager.endScreen = end;
		gameManager.tail = startScreen.tail;
		gameManager.timeOver = timeOver;
		gameManager.sanPang = sanPangObject;
		gameManager.items = items.gameObject;
		gameManager.goldenBricks = goldens.gameObject;
		gameManager.goldenBG = goldenBG;
		gameManager.bombAnims = bombAnims.gameObject;
		gameManager.onGameBGM = Clip("onGameBGM");
		gameManager.gameOverS = Clip("gameOverS");
		gameManager.goldenTime = 5;
		gameManager.gainTimeAmount = 45;
		gameManager.killTimeAmount = -45;
	}
}
