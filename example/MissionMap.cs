/*
 * MissionMap builds the scene that Scenes.Register assigns to build indices 8 to 10. The canvas
 * and its GUIManager come first, because the pause, result and alert panels and the touch buttons
 * are placed under that canvas. The player carries seven weapons, all inactive. A GameManager owns
 * the timer, the result panels and the bomb timer labels. A DemoDataScript holds the enemy prefab,
 * the waypoint groups and the four data roots, which are the parents of the bomb sites and
 * laptops. Objects passed to Engine.Prefab leave the scene's roots, so ActiveObjects never lists
 * them and only later copies or Resources lookups can use them.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// The mission map of every country: the player, the game manager and its panels, the four
	/// mission data sets with their points and prefabs, the objective dialog, pause, ads, a door, a
	/// mine and an exit.
	/// </summary>
	static void MissionMap()
	{
		GameObject canvas = Obj("Canvas");
		GUIManager gui = Menu(canvas);

		// Commands finds these objects by tag: it moves PlayerMain for enter and move, and it
		// passes the Player's Collider to trigger scripts.
		GameObject playerMain = Obj("PlayerMain", null, "PlayerMain");
		GameObject player = Obj("Player", playerMain, "Player");
		FPSPlayer fps = player.AddComponent<FPSPlayer>();
		fps.otherfx = player.AddComponent<AudioSource>();
		fps.die = Clip("die");
		fps.painBig = Clip("pain big");
		fps.painLittle = Clip("pain little");
		player.AddComponent<Collider>();
		player.AddComponent<SmoothMouseLook>();
		InventoryBomb inventory = player.AddComponent<InventoryBomb>();
		gui.weaponHolder = player.AddComponent<WeaponHolder>();
		gui.weaponHolder.guns = new GameObject[7];
		// The arrays are indexed by weapon number, and maxAmmo is four times the ammo: weapon 1
		// gets 90 ammo, a magazine of 30 and a maxAmmo of 360, while weapon 6 gets 3, 1 and 12.
		int[] ammo = { 60, 90, 120, 40, 24, 24, 3 };
		int[] magazine = { 12, 30, 30, 10, 8, 8, 1 };
		for (int i = 0; i < 7; i++)
		{
			GameObject gun = Obj("Weapon" + i, player);
			WeaponBehavior weapon = gun.AddComponent<WeaponBehavior>();
			weapon.ammo = ammo[i];
			weapon.bulletsLeft = magazine[i];
			weapon.maxAmmo = 4 * ammo[i];
			// Because each gun is inactive, Named and Show skip it and Engine.Frame gives its
			// behaviour no Start or Update until something activates it.
			gun.SetActive(false);
			gui.weaponHolder.guns[i] = gun;
		}

		// The GameManager tag is how Commands' kill reaches this component.
		GameManager manager = Obj("GameManager", null, "GameManager").AddComponent<GameManager>();
		manager.mainTimer = 30;
		manager.timerText = Label("Timer", canvas);
		manager.MissionCompletePanel = Obj("MissionCompletePanel", canvas);
		manager.targetKillText = Label("TargetKills", manager.MissionCompletePanel);
		manager.enemyKillText = Label("EnemyKills", manager.MissionCompletePanel);
		manager.bonusScoreText = Label("Bonus", manager.MissionCompletePanel);
		manager.GameOverPanel = Obj("GameOverPanel", canvas);
		gui.PausePanel = Obj("PausePanel", canvas);
		Press("Resume", gui.PausePanel, gui.ResumeGame);
		// All three panels receive buttons with the same names, so a click command acts on
		// whichever matching button is active and comes first in scene order.
		foreach (GameObject panel in new[] { manager.MissionCompletePanel, manager.GameOverPanel, gui.PausePanel })
		{
			Press("Retry", panel, () => { gui.ResumeGame(); gui.retry(); });
			Press("Next", panel, () => { gui.ResumeGame(); gui.Next(); });
			// Menu saves the bullet data before resuming and returning to the main menu, with 0
			// passed to MainMenu.
			Press("Menu", panel, () => { gui.SaveBulletsData(); gui.ResumeGame(); gui.MainMenu(0); });
		}
		manager.AlertNotificationPanel = Obj("AlertPanel", canvas);
		manager.AlertNotificationPanel.AddComponent<Animator>();
		Picture("AlertImage", manager.AlertNotificationPanel, "danger");
		Label("AlertText", manager.AlertNotificationPanel);
		manager.AlertImages = new[] { Art("danger"), Art("secure") };
		// PainFade is removed from the scene before its component is added, so the component sits
		// on the prefab only.
		manager.painFadeObj = Engine.Prefab(Obj("PainFade"));
		manager.painFadeObj.AddComponent<PainFade>();
		manager.painTexture = new Texture2D { name = "pain" };
		manager.timerClip = Clip("tick");
		manager.BombExplosionSound = Clip("explosion");
		// The two slots are filled by the bomb-site loop below, so slot i belongs to BombSite i+1.
		manager.bombTimerText = new Text[2];
		Press("Pause", canvas, gui.PausedMenu);
		Press("Objective", canvas, gui.ShowObjectiveDialog);

		DemoDataScript demo = Obj("DemoData").AddComponent<DemoDataScript>();
		// The enemy is kept as a prefab with the Flesh tag and does not exist in the scene itself.
		demo.Enemy = Engine.Prefab(Obj("Enemy", null, "Flesh"));
		demo.Enemy.AddComponent<AI>();
		demo.Enemy.AddComponent<Collider>();
		demo.wayPointGroup = new Transform[2];
		for (int i = 0; i < 2; i++)
		{
			demo.wayPointGroup[i] = Obj("WaypointGroup" + (i + 1)).AddComponent<WaypointGroup>().transform;
		}
		demo.GeneralsData = Obj("GeneralsData");
		demo.ResuceData = Obj("RescueData");

		demo.BombsData = Obj("BombsData");
		Image plantBar;
		Text plantText;
		// Both bomb sites share one action button, named "Melee Attack", and one Planting bar and
		// text, all of which start hidden.
		GameObject actionButton = TouchButton(canvas, "Melee Attack", "Planting", out plantBar, out plantText);
		for (int i = 0; i < 2; i++)
		{
			// BombSite1 is placed at (40, 0, -40) and BombSite2 at (-40, 0, 40), both tagged
			// Trigger.
			GameObject site = Point("BombSite" + (i + 1), demo.BombsData, "Trigger", 40 - 80 * i, 80 * i - 40);
			GameObject bomb = Obj("Bomb", site);
			manager.bombTimerText[i] = Label("BombTimer", bomb);
			// The bomb under each site is inactive, and its timer label is hidden along with it.
			bomb.SetActive(false);
			DestroyTruckScript truck = site.AddComponent<DestroyTruckScript>();
			site.AddComponent<BoxCollider>();
			site.AddComponent<AudioSource>();
			truck.explosionParticles = site.AddComponent<ParticleEmitter>();
			truck.actionButton = actionButton;
			truck.loadingImage = plantBar;
			truck.loadigText = plantText;
			truck.endTime = 0.05f;
		}

		demo.HackingData = Obj("HackingData");
		Image hackBar;
		Text hackText;
		GameObject hackButton = TouchButton(canvas, "HackButton", "Hacking", out hackBar, out hackText);
		for (int i = 0; i < 2; i++)
		{
			// Laptop1 is placed at (30, 0, 30) and Laptop2 at (-30, 0, -30), both tagged Targets;
			// the two share one HackButton and one Hacking bar and text.
			GameObject laptop = Point("Laptop" + (i + 1), demo.HackingData, "Targets", 30 - 60 * i, 30 - 60 * i);
			laptop.AddComponent<Collider>();
			HackLaptop hack = laptop.AddComponent<HackLaptop>();
			hack.hackButton = hackButton;
			hack.loadingImage = hackBar;
			hack.loadigText = hackText;
			hack.endTime = 0.05f;
		}
		// The order is fixed: the action button comes first and the hack button second.
		demo.ButtonAndtext = new[] { actionButton, hackButton };

		for (int i = 0; i < 3; i++)
		{
			// Integer division lays the points out on a grid: i = 0, 1, 2 give (0, 0), (60, 0) and
			// (0, 60) in x and z.
			Point("GeneralPoint" + (i + 1), null, "GeneralPoints", 60 * (i % 2), 60 * (i / 2));
		}
		for (int i = 0; i < 2; i++)
		{
			// The spawn points are at x -60 with z 0 and 60, and the rescue points are at x 80
			// with z 0 and 80.
			Point("SpawnPoint" + (i + 1), null, "SpawnPoints", -60, 60 * i);
			Point("RescuePoint" + (i + 1), null, "RescuePoints", 80, 80 * i);
		}
		// The General and Hostage prefabs are tagged Targets like the laptops, but they are served
		// by the Resources paths "Target" and "Characters/Hostage" rather than living in the
		// scene.
		Engine.Prefab(Obj("General", null, "Targets"), "Target").AddComponent<Collider>();
		GameObject hostage = Engine.Prefab(Obj("Hostage", null, "Targets"), "Characters/Hostage");
		hostage.AddComponent<Collider>();
		hostage.AddComponent<Animator>();
		hostage.AddComponent<FreeHostages>();

		GameObject dialogPanel = Obj("DialogPanel", canvas, "DialogPanel");
		dialogPanel.AddComponent<Animator>();
		DialogManager dialogs = Obj("Dialog Manager").AddComponent<DialogManager>();
		dialogs.TitleText = Label("DialogTitle", dialogPanel);
		dialogs.DiscripText = Label("DialogText", dialogPanel);
		// The panel is hidden only after its labels are added, and the labels are hidden with it.
		dialogPanel.SetActive(false);
		DialogTrigger objective = dialogs.gameObject.AddComponent<DialogTrigger>();
		objective.panel = dialogPanel;
		objective.dialog = new DialogProperties { Name = "Objective", sentances = new[] { "Complete the mission." } };
		// The Objective button and the DialogTrigger both refer to this one panel.
		gui.ObjectiveDialog = dialogPanel;

		Obj("Ads").AddComponent<AdsCaller>();

		GameObject door = Point("Door", null, "Untagged", -20, 0);
		door.AddComponent<Collider>();
		door.AddComponent<Animator>();
		door.AddComponent<AudioSource>();
		// The door's sound array holds the open clip first and the close clip second.
		door.AddComponent<DoorTrigger>().DoorStateSounds = new[] { Clip("door open"), Clip("door close") };

		GameObject mine = Point("Mine", null, "Untagged", 20, 20);
		mine.AddComponent<Collider>();
		MinePickUp pickUp = mine.AddComponent<MinePickUp>();
		pickUp.source = mine.AddComponent<AudioSource>();
		pickUp.manager = manager;
		// MinePickUp is handed the GameManager and the player's InventoryBomb directly instead of
		// looking them up.
		pickUp.InventoryBomb = inventory;

		GameObject exit = Point("Exit", null, "Untagged", 0, -80);
		exit.AddComponent<Collider>();
		// The exit shares the GameManager's MissionCompletePanel rather than a separate copy.
		exit.AddComponent<MissionCompleteScript>().MissionCompletePanel = manager.MissionCompletePanel;
	}

	/// <summary>
	/// A hidden on-screen touch button with its animator, and its progress bar and text, off.
	/// </summary>
	static GameObject TouchButton(GameObject canvas, string name, string progress, out Image bar, out Text text)
	{
		// The button's click action is empty. It starts inactive, so Commands' click cannot find
		// it until something activates it.
		GameObject button = Press(name, canvas, () => { }).gameObject;
		button.AddComponent<Animator>();
		button.SetActive(false);
		bar = Picture(progress + "Bar", canvas, "bar");
		text = Label(progress + "Text", canvas);
		// Both are disabled and the fill starts at 0, so Show prints no text or image for them.
		bar.enabled = text.enabled = false;
		bar.fillAmount = 0;
		return button;
	}

	static GameObject Point(string name, GameObject parent, string tag, float x, float z)
	{
		GameObject point = Obj(name, parent, tag);
		// Every point lies on the ground plane, with y equal to 0.
		point.transform.position = new Vector3(x, 0, z);
		return point;
	}

	static AudioClip Clip(string name)
	{
		// The clip carries only a name and holds no sound data.
		return new AudioClip { name = name };
	}
}
