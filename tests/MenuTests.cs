/*
 * Drives the front-end menus from scene 0: the loading panel, the quit prompt, country, category
 * and level selection, the share and store links, and the settings. The scene numbers checked show
 * the route: 0 is the main menu, 1 the country list, 3 the store, and 9 and 10 the maps of
 * countries 2 and 3.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenusLoadTheirScenesBehindTheLoadingPanel()
	{
		Open(0);
		// At 0.04 seconds the loading panel reads 25 % with its fill at 0.25 and a tip from
		// TipsArray still fading in; by 0.14 seconds scene 1 is open.
		Run("click Play", "wait 0.04");
		Assert.Equal("25 %", Find<Text>("LoadingText").text);
		Assert.Equal(0.25f, Find<Image>("LoadingFill").fillAmount);
		Text tip = Find<Text>("Tip");
		Assert.Contains(tip.text, Find<GUIManager>("Canvas").TipsArray);
		Assert.True(tip.color.a < 1);
		Run("wait 0.1");
		Assert.Equal(1, Scene);
		Run("click Back", "wait 0.2");
		Assert.Equal(0, Scene);
		Run("click Store", "wait 0.2");
		Assert.Equal(3, Scene);
		Open(1);
		Run("click Country3", "wait 0.2", "click General", "wait 0.2", "click Level0", "wait 0.2");
		Assert.Equal(10, Scene);
	}

	[Fact]
	public void QuitAsksFirst()
	{
		Open(0);
		Run("click Quit");
		Assert.True(Shown("QuitPanel"));
		Run("click No");
		Assert.False(Shown("QuitPanel"));
		Run("click Quit", "click Yes");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void CountryOneHasNoHackingMissions()
	{
		Open(1);
		// Country 1 has no hacking mission, so the choice keeps scene 2 and shows
		// NotInMissionPanel; Rescue then opens scene 6 as category 3.
		Run("click Country1", "wait 0.2", "click Hacking", "wait 0.2");
		Assert.Equal(2, Scene);
		Assert.True(Shown("NotInMissionPanel"));
		Run("click OK");
		Assert.False(Shown("NotInMissionPanel"));
		Run("click Rescue", "wait 0.2");
		Assert.Equal(6, Scene);
		Assert.Equal(1, DatabaseScript.countryIndex);
		Assert.Equal(3, DatabaseScript.catagoryIndex);
	}

	[Fact]
	public void LevelButtonsUnlockUpToTheCountrysProgress()
	{
		PlayerPrefs.SetInt("levelData2", 7);
		DatabaseScript.countryIndex = 2;
		Open(5);
		Button[] buttons = Find<GUIManager>("Canvas").levelbuttons;
		// With levelData2 at 7 only the first three buttons are interactable, and clicking the
		// locked Level8 stays on scene 5.
		Assert.Equal(new[] { true, true, true, false, false, false, false, false }, buttons.Select(b => b.interactable));
		Assert.Equal("level7", Find<Image>("Level7").sprite.name);
		Assert.Equal("locked", Find<Image>("Level8").sprite.name);
		Run("click Level8", "wait 0.2");
		Assert.Equal(5, Scene);
		Run("click Level6", "wait 0.2");
		Assert.Equal(6, DatabaseScript.buttonIndex);
		Assert.Equal(9, Scene);
	}

	[Fact]
	public void ShareAndStoreLinksReachTheStore()
	{
		Open(0);
		Run("click Share", "click Rate", "click More", "click Ad");
		// Share is the only button that logs a startActivity line; the other three each log an
		// OpenURL.
		string intent = Output.Split('\n').Single(line => line.StartsWith("startActivity"));
		Assert.Contains("action.CHOOSER", intent);
		Assert.Contains("action: android.intent.action.SEND, type: text/plain", intent);
		Assert.Contains("extra.TEXT: https://play.google.com/store/apps/details?id=" + Application.identifier, intent);
		Assert.Contains("extra.TITLE: Share Via", intent);
		Assert.Contains("OpenURL: market://details?id=" + Application.identifier, Output);
		Assert.Contains("OpenURL: market://search?q=pub:" + Application.companyName, Output);
		Assert.Contains("OpenURL: market://details?id=com.eldaza.policeencounter.story2", Output);
	}

	[Fact]
	public void SettingsSaveQualityAndSetTheVolume()
	{
		Open(0);
		Run("click Settings", "wait 0.1", "click medium");
		// Quality follows the toggles as low 0, medium 1 and high 3, and the saved value is
		// restored when Settings opens even after the level is forced to 0.
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Run("click low");
		Assert.Equal(0, PlayerPrefs.GetInt("ChosedQuality"));
		Run("click high", "slide Volume 0.2", "wait 0.1");
		Assert.Equal(3, PlayerPrefs.GetInt("ChosedQuality"));
		Assert.Equal(0.2f, AudioListener.volume);
		Open(0);
		QualitySettings.SetQualityLevel(0);
		Run("click Settings", "wait 0.1");
		Assert.True(Find<Toggle>("high").isOn);
		Assert.False(Find<Toggle>("low").isOn);
		Assert.Equal(3, QualitySettings.GetQualityLevel());
	}
}
