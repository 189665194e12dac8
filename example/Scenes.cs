/*
 * Register maps each build index to a method that creates that scene's objects in code, and
 * LoadScene runs that method after the previous scene is cleared. Every builder begins with a
 * Canvas and calls Menu, which adds a GUIManager with its loading panel and the shared tips. All
 * objects are made through Obj, and Label, Picture and Press add a Text, an Image or a Button on
 * top of it. Each button's click is a direct Action, often a lambda that calls a GUIManager method
 * with a number.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes that the engine's editor would hold, built in code: the menus here, the store and
/// the mission map in the files beside it. Art and sounds are named placeholders.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// This one array instance is shared by the GUIManager of every scene.
	/// </summary>
	static readonly string[] Tips =
	{
		"Hold the action button to plant the bomb, then run.",
		"Stay clear of the blast: thirty steps at least.",
		"Buy ammo in the store before a long mission."
	};

	public static void Register()
	{
		Engine.RegisterScene(0, MainMenu);
		Engine.RegisterScene(1, Countries);
		Engine.RegisterScene(2, Categories);
		Engine.RegisterScene(3, Store);
		// Levels are numbered contiguously across the four level-select scenes: 0–4, 5–12, 13–24
		// and 25–34, which makes 35 levels in all.
		Engine.RegisterScene(4, () => LevelSelect(0, 5));
		Engine.RegisterScene(5, () => LevelSelect(5, 8));
		Engine.RegisterScene(6, () => LevelSelect(13, 12));
		Engine.RegisterScene(7, () => LevelSelect(25, 10));
		// Build indices 8, 9 and 10 all build the same mission map.
		for (int index = 8; index <= 10; index++)
		{
			Engine.RegisterScene(index, MissionMap);
		}
	}

	static void MainMenu()
	{
		GameObject canvas = Obj("Canvas");
		GUIManager gui = Menu(canvas);
		gui.grandScoreText = Label("GrandScore", canvas);
		gui.QuitPanel = Obj("QuitPanel", canvas);
		Press("Yes", gui.QuitPanel, gui.CloseApp);
		Press("No", gui.QuitPanel, gui.No);

		GameObject settings = Obj("SettingsPanel", canvas);
		// The settings panel stays hidden until Settings is pressed, and that button activates it
		// before calling gui.Setting.
		settings.SetActive(false);
		GameObject quality = Obj("Quality", settings);
		ToggleGroup group = quality.AddComponent<ToggleGroup>();
		SettingsManager manager = quality.AddComponent<SettingsManager>();
		// The three toggles share one ToggleGroup and all call the same ChangeQuality.
		foreach (string level in new[] { "low", "medium", "high" })
		{
			Toggle toggle = Obj(level, quality).AddComponent<Toggle>();
			toggle.group = group;
			toggle.onClick = manager.ChangeQuality;
		}
		manager.soundslider = Obj("Volume", settings).AddComponent<Slider>();

		// The numbers passed here match the indices registered above: 1 is Countries and 3 is
		// Store.
		Press("Play", canvas, () => gui.Play(1));
		Press("Store", canvas, () => gui.Store(3));
		Press("Settings", canvas, () => { settings.SetActive(true); gui.Setting(); });
		Press("Quit", canvas, gui.Quit);
		Press("Share", canvas, gui.share);
		Press("Rate", canvas, gui.RateUs);
		Press("More", canvas, gui.MoreGames);
		Press("Ad", canvas, gui.Adverstize);
	}

	static void Countries()
	{
		GameObject canvas = Obj("Canvas");
		GUIManager gui = Menu(canvas);
		for (int country = 1; country <= 3; country++)
		{
			// The value is copied inside the loop because the for variable is a single shared
			// variable; without the copy, every lambda would see its final value of 4.
			int index = country;
			Press("Country" + country, canvas, () => gui.CountryIndex(index));
		}
		// Each Back passes the index of the previous scene: 0 here and in the store, 1 from
		// categories and 2 from level select.
		Press("Back", canvas, () => gui.MainMenu(0));
	}

	static void Categories()
	{
		GameObject canvas = Obj("Canvas");
		GUIManager gui = Menu(canvas);
		string[] names = { "General", "Bomb", "Rescue", "Hacking" };
		for (int category = 1; category <= 4; category++)
		{
			int index = category;
			Press(names[category - 1], canvas, () => gui.CategoryMission(index));
		}
		gui.panelNotInMision = Obj("NotInMissionPanel", canvas);
		Label("NotInMissionText", gui.panelNotInMision, "No such mission in this country yet.");
		Press("OK", gui.panelNotInMision, gui.OK);
		Press("Back", canvas, () => gui.MainMenu(1));
	}

	/// <summary>
	/// Levels are numbered across the categories: this scene holds levels first to first+count-1.
	/// </summary>
	static void LevelSelect(int first, int count)
	{
		GameObject canvas = Obj("Canvas");
		GUIManager gui = Menu(canvas);
		// Slot i holds level first + i, so LevelSelect(5, 8) creates Level5 in slot 0 through
		// Level12 in slot 7.
		gui.levelbuttons = new Button[count];
		gui.levelunlockimages = new Sprite[count];
		gui.levelockimages = Art("locked");
		for (int i = 0; i < count; i++)
		{
			int level = first + i;
			// BtnIndex is always called before levelStart, and both receive the same level number.
			gui.levelbuttons[i] = Press("Level" + level, canvas, () => { gui.BtnIndex(level); gui.levelStart(level); });
			gui.levelunlockimages[i] = Art("level" + level);
		}
		Press("Back", canvas, () => gui.MainMenu(2));
	}

	/// <summary>
	/// A GUIManager on the canvas, with its sound and the loading panel every scene load shows.
	/// </summary>
	static GUIManager Menu(GameObject canvas)
	{
		canvas.AddComponent<AudioSource>();
		GUIManager gui = canvas.AddComponent<GUIManager>();
		gui.LoadingPanel = Obj("LoadingPanel", canvas);
		gui.LoadingFillImage = Picture("LoadingFill", gui.LoadingPanel, "loading bar");
		gui.LoadingText = Label("LoadingText", gui.LoadingPanel);
		gui.tipsText = Label("Tip", gui.LoadingPanel);
		gui.TipsArray = Tips;
		return gui;
	}

	/// <summary>
	/// Without a parent the object stays at the root; the tag defaults to "Untagged".
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		if (parent != null)
		{
			go.transform.SetParent(parent.transform);
		}
		return go;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Obj(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Image Picture(string name, GameObject parent, string sprite)
	{
		Image image = Obj(name, parent).AddComponent<Image>();
		image.sprite = Art(sprite);
		return image;
	}

	static Button Press(string name, GameObject parent, Action onClick)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<Image>();
		Button button = go.AddComponent<Button>();
		// Assigning the action replaces any earlier handler instead of adding to it.
		button.onClick = onClick;
		return button;
	}

	static Sprite Art(string name)
	{
		// The sprite carries only a name and holds no image.
		return new Sprite { name = name };
	}
}
