/*
 * Plays the mission maps from load to outcome: Play sets DatabaseScript's static indices, lowers
 * both AdsCaller flags and opens scene 9, then each test drives the map with Run commands and
 * checks panels, texts, Time.timeScale, PlayerPrefs and the ad lines counted by Ads. Categories 1
 * to 4 are the general, bomb, rescue and hacking missions, as the data set and objective checks
 * show. State shared with the game is static or saved, so a value set before Play or Open stays in
 * force after it.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MapTests : GameTest
{
	/// <summary>
	/// Opens the map of country 2 for a mission category and level, as the level select would.
	/// </summary>
	static void Play(int category, int level = 0)
	{
		// These stay set for any later Open in the same test;
		// ProgressRisesOnlyAtOrPastTheStoredLevel changes only countryIndex before Open(10).
		DatabaseScript.countryIndex = 2;
		DatabaseScript.catagoryIndex = category;
		DatabaseScript.buttonIndex = level;
		AdsCaller.showInterstitial = AdsCaller.showVideo = false;
		Open(9);
	}

	/// <summary>
	/// Looked up on each use rather than kept, so each use searches the scene loaded at that
	/// moment.
	/// </summary>
	static FPSPlayer Player { get { return Find<FPSPlayer>("Player"); } }

	int Ads(string kind)
	{
		// Whole trimmed lines are compared, so a trailing carriage return is ignored and one ad
		// kind never counts the other.
		return Output.Split('\n').Count(line => line.Trim() == "Ad shown: " + kind);
	}

	[Fact]
	public void PauseFreezesTimeUntilResumed()
	{
		Play(1);
		Run("click Pause", "wait 0.1");
		Assert.True(Shown("PausePanel"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Ads("interstitial"));
		Run("click Resume");
		Assert.False(Shown("PausePanel"));
		Assert.Equal(1, Time.timeScale);
		Run("click Objective");
		Assert.True(Find<Animator>("DialogPanel").GetBool("DOpen"));
	}

	[Fact]
	public void MapButtonsReplayOrLeave()
	{
		Play(1);
		// Retry after a completed mission must reopen scene 9 with time at 1, a new General(Clone)
		// and the complete panel hidden; Menu from the pause must likewise reset time from 0 to 1.
		Run("kill Targets", "wait 3", "click Retry", "wait 0.2");
		Assert.Equal(9, Scene);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("General(Clone)"));
		Assert.False(Shown("MissionCompletePanel"));
		Run("kill Targets", "wait 3", "click Next", "wait 0.1");
		Assert.True(Shown("General(Clone)"));
		Assert.False(Shown("MissionCompletePanel"));
		Run("click Pause", "click Menu", "wait 0.2");
		Assert.Equal(0, Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void OwnedGunsGetTheirSavedAmmo()
	{
		// UnlockedGuns 1 owns slots 0 and 1 and GrenadePurchased owns slot 6, whose ammo comes
		// from grenadeAmmo; the TotalAmmo keys end in a space and must be spelled so.
		PlayerPrefs.SetInt("UnlockedGuns", 1);
		PlayerPrefs.SetInt("GrenadePurchased", 1);
		PlayerPrefs.SetInt("grenadeAmmo", 4);
		Play(1);
		WeaponBehavior[] guns = Find<WeaponHolder>("Player").guns.Select(g => g.GetComponent<WeaponBehavior>()).ToArray();
		Assert.Equal(new[] { true, true, false, false, false, false, true }, guns.Select(g => g.haveWeapon));
		Assert.Equal(90, PlayerPrefs.GetInt("TotalAmmo1 "));
		Assert.Equal(4, guns[6].ammo);
		// Leaving through Menu writes back the reserve 45 and grenades 2, and the 7 rounds left in
		// the magazine return on the next Play.
		guns[1].ammo = 45;
		guns[1].bulletsLeft = 7;
		guns[6].ammo = 2;
		Run("click Pause", "click Menu");
		Assert.Equal(45, PlayerPrefs.GetInt("TotalAmmo1 "));
		Assert.Equal(2, PlayerPrefs.GetInt("grenadeAmmo"));
		Play(1);
		Assert.Equal(7, Find<WeaponHolder>("Player").guns[1].GetComponent<WeaponBehavior>().bulletsLeft);
	}

	[Fact]
	public void MissionSetupShowsTheGeneralsObjective()
	{
		Play(1);
		Assert.True(Shown("GeneralsData"));
		Assert.False(Shown("BombsData") || Shown("RescueData") || Shown("HackingData"));
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Flesh");
		// The player must start exactly on one of the GeneralPoints, among 3 to 11 Flesh enemies
		// that each have a waypoint group.
		Assert.InRange(enemies.Length, 3, 11);
		Assert.All(enemies, e => Assert.NotNull(e.GetComponent<AI>().waypointGroup));
		Vector3 spawned = GameObject.Find("PlayerMain").transform.position;
		Assert.Contains(GameObject.FindGameObjectsWithTag("GeneralPoints"), p => Vector3.Distance(p.transform.position, spawned) == 0);
		// The objective dialog appears between 0.9 and 1.1 seconds after load and is closed by 4.6
		// seconds through its DClose flag.
		Run("wait 0.9");
		Assert.False(Shown("DialogPanel"));
		Run("wait 0.2");
		Assert.Equal("Eliminate The GENERAL ...", Find<Text>("DialogText").text);
		Assert.False(Find<Animator>("DialogPanel").GetBool("DClose"));
		Run("wait 3.5");
		Assert.True(Find<Animator>("DialogPanel").GetBool("DClose"));
	}

	[Fact]
	public void OtherCategoriesShowOnlyTheirDataSet()
	{
		string[] sets = { "BombsData", "RescueData", "HackingData" };
		string[] objectives = { "Plant The Bomb at Specific Place...", "Rescue The Missing Person...", "Find the Laptop and Collect the Sensitive INFORMATION.." };
		for (int category = 2; category <= 4; category++)
		{
			Play(category);
			Run("wait 1.1");
			// Single(Shown) over all four names fails unless exactly one is shown; category 2 must
			// show sets[0], BombsData.
			Assert.Equal(sets[category - 2], new[] { "GeneralsData" }.Concat(sets).Single(Shown));
			Assert.Equal(objectives[category - 2], Find<Text>("DialogText").text);
		}
		Assert.Single(GameObject.FindGameObjectsWithTag("Targets"));
	}

	[Fact]
	public void TheGeneralAndEnemiesAreTallied()
	{
		Play(1);
		GameObject general = GameObject.Find("General(Clone)");
		Assert.NotEqual(GameObject.Find("GeneralPoint1").transform.position, general.transform.position);
		Assert.Contains(GameObject.FindGameObjectsWithTag("GeneralPoints"), p => Vector3.Distance(p.transform.position, general.transform.position) == 0);
		Run("kill Flesh", "kill Flesh", "kill Targets", "wait 1.9");
		Assert.False(Shown("MissionCompletePanel"));
		Run("wait 0.2");
		// Each enemy is worth 50 and the target 500: two Flesh kills give 100, and the bonus is
		// 500 + 100 = 600.
		Assert.Equal("500", Find<Text>("TargetKills").text);
		Assert.Equal("100", Find<Text>("EnemyKills").text);
		Assert.Equal("600", Find<Text>("Bonus").text);
		// Reloading and removing GeneralPoint2 and GeneralPoint3 before a frame is run leaves
		// GeneralPoint1 as the only spot for the general, which the first load avoided.
		SceneManager.LoadScene(9);
		Object.Destroy(GameObject.Find("GeneralPoint2"));
		Object.Destroy(GameObject.Find("GeneralPoint3"));
		// A background thread joined for five seconds turns a frame that never returns into a
		// failed assertion instead of a stuck run.
		Thread frame = new Thread(Engine.Frame) { IsBackground = true };
		frame.Start();
		Assert.True(frame.Join(5000));
		Assert.Equal(GameObject.Find("GeneralPoint1").transform.position, GameObject.Find("General(Clone)").transform.position);
	}

	[Fact]
	public void ABombPlantedAndEscapedCompletesTheMission()
	{
		Play(2);
		Run("enter Trigger", "hold Melee Attack 5");
		GameObject site = GameObject.FindGameObjectWithTag("Trigger");
		Assert.True(site.GetComponent<DestroyTruckScript>().isPlanted);
		Assert.True(site.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(Shown("Melee Attack"));
		Assert.Equal("Danger..", Find<Text>("AlertText").text);
		// After planting, 100 units away on x and z counts as secure, and 35 seconds after the
		// move the bomb has gone off with the player unharmed.
		Run("move 100 0 100", "wait 1");
		Assert.Equal("Secure..", Find<Text>("AlertText").text);
		Assert.Equal("secure", Find<Image>("AlertImage").sprite.name);
		Run("wait 34");
		Assert.Equal("0.00", Find<Text>("BombTimer").text);
		Assert.True(site.GetComponent<ParticleEmitter>().emit);
		Assert.True(Shown("MissionCompletePanel"));
		Assert.Equal(100, Player.hitPoints);
	}

	[Fact]
	public void StayingAtTheBlastEndsTheGame()
	{
		Play(2);
		Run("enter Trigger", "hold Melee Attack 5");
		AudioSource sound = Find<AudioSource>("Player");
		int before = sound.playCount;
		Run("wait 10");
		Assert.InRange(sound.playCount - before, 9, 11);
		Assert.Equal("tick", sound.lastPlayed.name);
		Run("wait 15");
		Assert.Equal(100, Player.hitPoints);
		// Frames are stepped singly so the sound is read as soon as hit points drop to 60, then to
		// 30 or below.
		while (Player.hitPoints > 60)
		{
			Engine.Frame();
		}
		Assert.Equal("pain little", sound.lastPlayed.name);
		while (Player.hitPoints > 30)
		{
			Engine.Frame();
		}
		Assert.Equal("pain big", sound.lastPlayed.name);
		Run("wait 3");
		Assert.Equal(0, Player.hitPoints);
		Assert.Equal("die", sound.lastPlayed.name);
		Assert.True(Shown("GameOverPanel"));
		Assert.False(Shown("MissionCompletePanel"));
		Assert.Equal(1, Ads("interstitial"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void HackingTheLaptopCompletesTheMission()
	{
		Play(4);
		// A hold made after leaving the trigger does not hack; one made inside does, and pays the
		// 500 target reward.
		Run("enter Targets", "exit Targets", "hold HackButton 5", "wait 2.1");
		Assert.False(GameObject.FindGameObjectWithTag("Targets").GetComponent<HackLaptop>().isHacked);
		Run("enter Targets", "hold HackButton 5", "wait 2.1");
		Assert.True(GameObject.FindGameObjectWithTag("Targets").GetComponent<HackLaptop>().isHacked);
		Assert.Equal("500", Find<Text>("TargetKills").text);
	}

	[Fact]
	public void ReleasingTheHackButtonEmptiesTheBar()
	{
		Play(4);
		Run("enter Targets", "hold HackButton 1");
		Assert.True(Find<Image>("HackingBar").fillAmount > 0);
		Run("wait 0.1");
		Assert.False(Find<Image>("HackingBar").enabled);
		Assert.Equal(0, Find<Image>("HackingBar").fillAmount);
		// The earlier second was lost on release, so two more seconds do not finish the hack.
		Run("hold HackButton 2");
		Assert.False(GameObject.FindGameObjectWithTag("Targets").GetComponent<HackLaptop>().isHacked);
	}

	[Fact]
	public void RescuingTheHostageCompletesTheMission()
	{
		Play(3);
		GameObject hostage = GameObject.Find("Hostage(Clone)");
		// The hostage spawns exactly on one of the RescuePoints; entering Targets sets its Rescue
		// flag and completes the mission within 2.1 seconds.
		Assert.Contains(GameObject.FindGameObjectsWithTag("RescuePoints"), p => Vector3.Distance(p.transform.position, hostage.transform.position) == 0);
		Run("enter Targets");
		Assert.True(hostage.GetComponent<Animator>().GetBool("Rescue"));
		Run("wait 2.1");
		Assert.True(Shown("MissionCompletePanel"));
	}

	[Fact]
	public void MissionCompleteSavesGoldAndProgress()
	{
		PlayerPrefs.SetInt("GrandScore", 1000);
		Play(1);
		Run("kill Flesh", "kill Targets", "wait 2.1");
		// Gold goes 1000 + 50 for the enemy + 500 for the target = 1550, and finishing level 0 of
		// country 2 stores progress 1.
		Assert.Equal(1550, PlayerPrefs.GetInt("GrandScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("levelData2"));
		Assert.Equal(1, Ads("rewarded video"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(GUIManager.isComplete);
	}

	[Fact]
	public void ProgressRisesOnlyAtOrPastTheStoredLevel()
	{
		PlayerPrefs.SetInt("levelData2", 3);
		// Progress rises by one only when the level is not below the stored value: level 2 against
		// 3 leaves 3, level 4 against 3 gives 4.
		Play(1, 2);
		Run("kill Targets", "wait 2.1");
		Assert.Equal(3, PlayerPrefs.GetInt("levelData2"));
		Play(1, 4);
		Run("kill Targets", "wait 2.1");
		Assert.Equal(4, PlayerPrefs.GetInt("levelData2"));
		// buttonIndex is still 4, so country 3 on its map, scene 10, goes from no progress to 1.
		DatabaseScript.countryIndex = 3;
		Open(10);
		Run("kill Targets", "wait 2.1");
		Assert.Equal(1, PlayerPrefs.GetInt("levelData3"));
	}

	[Fact]
	public void NoHitPointsIsGameOver()
	{
		Play(1);
		Player.hitPoints = 0;
		Run("wait 0.1");
		Assert.True(Shown("GameOverPanel"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Ads("interstitial"));
		Assert.True(GameManager.GameOver);
		Run("click Retry", "wait 0.5");
		Assert.Equal(9, Scene);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("DialogPanel"));
		Run("wait 1");
		Assert.Equal("Eliminate The GENERAL ...", Find<Text>("DialogText").text);
		Player.hitPoints = 0;
		// Dying again and going back through the menus to Level0 must also reach scene 9 with time
		// restored.
		Run("wait 0.1", "click Menu", "wait 0.5", "click Play", "wait 0.2", "click Country2", "wait 0.2", "click General", "wait 0.2", "click Level0", "wait 0.5");
		Assert.Equal(9, Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void DoorsOpenForPlayersAndEnemies()
	{
		Play(1);
		Animator door = Find<Animator>("Door");
		Run("enter Door");
		Assert.True(door.GetBool("Open"));
		Assert.Equal("door open", Find<AudioSource>("Door").lastPlayed.name);
		Run("exit Door");
		Assert.True(door.GetBool("Close"));
		Assert.False(door.GetBool("Open"));
		Assert.Equal("door close", Find<AudioSource>("Door").lastPlayed.name);
		Engine.Enter(GameObject.Find("Door"), GameObject.FindGameObjectWithTag("Flesh").GetComponent<Collider>());
		Assert.True(door.GetBool("Open"));
	}

	[Fact]
	public void MinesArePickedUpOnce()
	{
		// InventoryBomb.Bomb is static, so it is lowered first; one pickup must set it, hide the
		// mine and set the first door key too.
		InventoryBomb.Bomb[0] = false;
		Play(1);
		Run("enter Mine");
		Assert.True(InventoryBomb.Bomb[0]);
		Assert.False(Shown("Mine"));
		Assert.True(InventoryBomb.DoorKeys[0]);
	}

	[Fact]
	public void TheExitCompletesTheMission()
	{
		Play(1);
		Run("enter Exit");
		Assert.True(Shown("MissionCompletePanel"));
		Assert.True(Find<MissionCompleteScript>("Exit").MissionComplete);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void EachRaisedAdFlagShowsOneAd()
	{
		Play(1);
		// The flags are raised only after Play lowered them; each must bring exactly one ad and be
		// lowered again.
		AdsCaller.showVideo = true;
		Run("wait 0.1");
		AdsCaller.showInterstitial = true;
		Run("wait 0.1");
		Assert.Equal(1, Ads("rewarded video"));
		Assert.Equal(1, Ads("interstitial"));
		Assert.False(AdsCaller.showVideo || AdsCaller.showInterstitial);
	}
}
