// The game's four scenes, built as the Unity player would load them: the objects the scripts use,
// named as the scripts look them up, their fields wired, and each button wired to its handler.
using UnityEngine;
using UnityEngine.UI;

/// <summary>The player's click binding: a tap on this object calls handler on target.</summary>
public class Tap : Component
{
	/// <summary>
	/// Must be a component whose type has a public method, taking no arguments, named by handler;
	/// Player.Run looks that method up by name and invokes it on target.
	/// </summary>
	public Component target;
	public string handler;
}

public static class Scenes
{
	/// <summary>
	/// Board buttons are named by position, "1" to "6", and each taps the bet at the same index, so
	/// button "3" calls Cua.
	/// </summary>
	static readonly string[] bets = { "Bau", "Ca", "Cua", "Ga", "Nai", "Tom" };
	/// <summary>
	/// Each stake names its button and its sprites: 10k gives the handler Money10k and the sprites
	/// Sprites/Button/10k and Sprites/Button/10k-pressed.
	/// </summary>
	static readonly string[] stakes = { "1k", "2k", "5k", "10k", "20k", "50k", "100k", "200k", "500k" };

	/// <summary>The popup prefab carries the text it shows.</summary>
	static Scenes()
	{
		// Resources.Load caches the prefab by its path, so every later load or clone of diem gets
		// the TextMesh added here.
		Load<GameObject>("Prefabs/diem").AddComponent<TextMesh>();
	}

	public static void Build(string name)
	{
		// A name not listed builds nothing, which leaves the scene that LoadLevel has just
		// emptied.
		if (name == "Home")
			HomeScene();
		else if (name == "Main")
			MainScene();
		else if (name == "Fight")
			FightScene();
		else if (name == "LeaderBoard")
			LeaderBoardScene();
	}

	static void HomeScene()
	{
		// Adding the manager to an active object sends Awake and OnEnable at once, before the
		// fields below are wired. Start comes in the next Engine.Step, after they are wired.
		HomeManager manager = Make("HomeManager").AddComponent<HomeManager>();
		Music(manager);
		Button("Play", "Play");
		Button("Fight", "Fight");
		Button("LeaderBoard", "LeaderBoard");
		manager.btnvibrate = Button("btnvibrate", "Vibrate");
		manager.btnvibrate.AddComponent<Image>();
		manager.btnmute = Button("btnmute", "Sound");
		manager.btnmute.AddComponent<Image>();
		manager.COVER = Make("COVER");
		manager.dialog = Make("dialog");
		// Quit and NoQuit live under dialog, so they are found and tapped only while dialog is
		// active.
		Button("Quit", "Quit", manager.dialog.transform);
		Button("NoQuit", "NoQuit", manager.dialog.transform);
	}

	static void LeaderBoardScene()
	{
		Music(Make("LeaderBoardManager").AddComponent<LeaderBoardManager>());
		Button("Home", "Home");
	}

	static void MainScene()
	{
		GameManager manager = Make("GameManager").AddComponent<GameManager>();
		manager.gameObject.AddComponent<AudioSource>();
		manager.mo = Dice();
		manager.up = Make("up");
		// The bowl is hidden, so MainBowl added to it wakes only when the bowl is shown. Its
		// OnEnable then resets the shake each time.
		manager.diaAnim = Bowl().gameObject;
		manager.diaAnim.AddComponent<MainBowl>();
		manager.btnXoc = Button("btnXoc", "Xoc");
		manager.btnMo = Button("btnMo", "Mo");
		manager.btnMo.SetActive(false);
		manager.lbMoney = Make("lbMoney").AddComponent<UILabel>();
		manager.bankodutien = Hidden("bankodutien");
		manager.haydatcuoc = Hidden("haydatcuoc");
		manager.dangthemtien = Hidden("dangthemtien");
		// countdown sits two levels under dangthemtien, so its text shows only while dangthemtien
		// is active.
		Make("countdown", Make("nopthemtien", manager.dangthemtien.transform).transform).AddComponent<TextMesh>();
		manager.cover = Hidden("cover");
		manager.Board = Make("Board");
		for (int i = 0; i < bets.Length; i++)
			Button((i + 1) + "", bets[i], manager.Board.transform);
		foreach (string stake in stakes)
		{
			GameObject button = Button(stake, "Money" + stake);
			UIButton sprites = button.AddComponent<UIButton>();
			sprites.normalSprite2D = Load<Sprite>("Sprites/Button/" + stake);
			sprites.pressedSprite2D = Load<Sprite>("Sprites/Button/" + stake + "-pressed");
			button.AddComponent<UI2DSprite>().sprite2D = sprites.normalSprite2D;
		}
		Button("HuyCuoc", "HuyCuoc");
		Button("Home", "Home");
	}

	static void FightScene()
	{
		FightManager manager = Make("FightManager").AddComponent<FightManager>();
		manager.gameObject.AddComponent<AudioSource>();
		manager.gameObject.AddComponent<AdMobPlugin>();
		manager.mo = Dice();
		manager.up = Make("up");
		manager.diaAnim = Bowl().gameObject;
		manager.diaAnim.AddComponent<FightBowl>();
		manager.btnXoc = Button("btnXoc", "XocFight");
		manager.btnMo = Button("btnMo", "MoFight");
		manager.btnMo.SetActive(false);
		manager.heo = Make("heo");
		manager.Board = Make("Board");
		for (int i = 1; i <= 3; i++)
			Make(i + "", manager.Board.transform).AddComponent<UI2DSprite>();
		Button("Home", "Home");
		// This one tap is moved from the button's own UIButtonManager to the FightManager, whose
		// ShowBannerAdvertisement it then calls.
		Button("banner", "ShowBannerAdvertisement").GetComponent<Tap>().target = manager;
	}

	static GameObject Dice()
	{
		GameObject mo = Make("mo");
		for (int i = 1; i <= 3; i++)
			Make("xingau" + i, mo.transform).AddComponent<SpriteRenderer>();
		return mo;
	}

	/// <summary>The bowl starts hidden, over nothing; its animator restarts idle each time it shows.</summary>
	static Animator Bowl()
	{
		GameObject bowl = Hidden("diaAnim");
		bowl.AddComponent<SpriteRenderer>().sprite = Load<Sprite>("Sprites/dia");
		return bowl.AddComponent<Animator>();
	}

	static void Music(Component manager)
	{
		manager.gameObject.AddComponent<AudioSource>().clip = Load<AudioClip>("Sound/home");
	}

	static GameObject Button(string name, string handler, Transform parent = null)
	{
		GameObject button = Make(name, parent);
		Tap tap = button.AddComponent<Tap>();
		// Each button gets its own UIButtonManager as its tap target, unless a scene retargets it.
		tap.target = button.AddComponent<UIButtonManager>();
		tap.handler = handler;
		return button;
	}

	static GameObject Make(string name, Transform parent = null)
	{
		var obj = new GameObject(name);
		// A null parent on a new root removes it from Engine.roots and adds it back, so it stays a
		// root, now last in scene order.
		obj.transform.parent = parent;
		return obj;
	}

	static GameObject Hidden(string name)
	{
		GameObject obj = Make(name);
		// It is deactivated before any component is added, so no OnDisable is sent, and components
		// added later wait to wake until it is shown.
		obj.SetActive(false);
		return obj;
	}

	static T Load<T>(string path) where T : Object
	{
		return (T)Resources.Load(path, typeof(T));
	}
}
