using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new run through player/, which resets the engine's objects, PlayerPrefs and so
// the Sound singleton (a destroyed Sound compares equal to null).
public class JobTests {
	// A new run, these saved values set after the main menu's Start, then the scene loaded and its first frame run.
	static string Open(string scene, params string[] prefs) {
		// Start loads mainmenu and runs its first frame before the prefs below are written, so the
		// menu's Start never sees them.
		Player.Start();
		foreach (var pref in prefs) PlayerPrefs.SetInt(pref.Split('=')[0], int.Parse(pref.Split('=')[1]));
		Engine.Load(scene);
		// This frame runs the new scene's Start calls; the wait 0 that follows runs no frames and
		// only returns the report.
		Engine.Frame();
		return Player.Run("wait 0");
	}
	// The names of the active objects whose name starts with prefix, in scene order.
	static string[] Active(string prefix) { return Engine.Objects.Where(g => g.activeInHierarchy && g.name.StartsWith(prefix)).Select(g => g.name).ToArray(); }

	[Fact]
	public void MainMenuStartsMusicShowsPlayAfterTwoAndAHalfSecondsAndPlayLoadsSelectMode() {
		Assert.Contains("sound: play backGround_Music (loop)", Player.Start());
		// Start has run one frame; wait 2.3 rounds to 138 more frames, and wait 0.5 adds 30, about
		// 2.8 seconds in all.
		Assert.DoesNotContain("playStyle", Player.Run("wait 2.3"));
		var screen = Player.Run("wait 0.5");
		Assert.Contains("texture logo 40,70 400x274", screen);
		Assert.Contains("button playStyle 432,635 200x72", screen);
		// The point 500,670 lies inside the button's 432 to 632 by 635 to 707 area.
		var tapped = Player.Run("tap 500 670");
		Assert.Contains("ad: AdMessageBtn", tapped);
		Assert.Contains("sound: play button_Sound", tapped);
		Assert.Contains("indicator: Large", tapped);
		Assert.Contains("scene loaded: selectMode", tapped);

		// A fresh run, because the tap above has already left the main menu.
		Player.Start();
		// Escape quits, so Run adds no follow-up frame.
		Assert.Contains("quit", Player.Run("escape"));
		Assert.True(Engine.HasQuit);
	}

	[Fact]
	public void OneSoundLivesAcrossLoadsAndItsMusicStartsAndStops() {
		Player.Start();
		var sound = Sound.GetInstance();
		Engine.Load("selectMode");
		Engine.Load("mainmenu");
		// This report clears Output, so the exact list below holds only the three messages sent
		// afterwards.
		Assert.DoesNotContain("backGround_Music", Player.Run("wait 1"));
		Assert.Same(sound, Sound.GetInstance());
		Assert.Single(Engine.Objects, g => g.name == "Sound");
		sound.SendMessage("Stop_Background");
		sound.SendMessage("Play_BackGround");
		sound.SendMessage("Play_FxSound");
		Assert.Equal(new[] { "sound: stop backGround_Music", "sound: play backGround_Music (loop)", "sound: play button_Sound" }, Engine.Output);
	}

	[Fact]
	public void MusicOneLeavesNoMusicAndFxOneSilencesTheMenuClick() {
		Assert.DoesNotContain("backGround_Music", Player.Start("Music=1", "FX=1"));
		Player.Run("wait 3");
		var tapped = Player.Run("tap 500 670");
		Assert.DoesNotContain("button_Sound", tapped);
		Assert.Contains("scene loaded: selectMode", tapped);
	}

	[Fact]
	public void ModeChoiceSavesNightAndLoadsItsMissionScreenAndBackLoadsTheMainMenu() {
		Open("selectMode", "night=1");
		// A night value of 1 was preset, so reading 0 afterwards shows that the day choice writes
		// it.
		var day = Player.Run("tap 300 400");
		Assert.Contains("ad: AdMessageBtn", day);
		Assert.Contains("scene loaded: mission", day);
		Assert.Equal(0, PlayerPrefs.GetInt("night"));

		Open("selectMode");
		Assert.Contains("scene loaded: mission_N", Player.Run("tap 700 400"));
		Assert.Equal(1, PlayerPrefs.GetInt("night"));

		Open("selectMode", "FX=1");
		Assert.Contains("ad: AdMessageBtn", Player.Run("tap 700 400"));

		Open("selectMode");
		Assert.Contains("scene loaded: mainmenu", Player.Run("tap 50 650"));
	}

	[Fact]
	public void MissionChoiceStepsThroughMissionsShowsItsBirdAndPlayLoadsItsLevels() {
		Assert.DoesNotContain("button previous", Open("mission"));
		Assert.Equal(new[] { "Bird 1" }, Active("Bird"));
		Player.Run("tap 930 350");
		Player.Run("tap 930 350");
		Assert.Equal(new[] { "Bird 3" }, Active("Bird"));
		// Two taps on next moved from mission 1 to 3; one tap on previous returns to mission 2,
		// which the loaded Level2 and SelectMission confirm.
		Player.Run("tap 80 350");
		Assert.Contains("scene loaded: Level2", Player.Run("tap 800 670"));
		Assert.Equal(2, PlayerPrefs.GetInt("SelectMission"));

		Open("mission");
		Assert.Contains("scene loaded: mainmenu", Player.Run("tap 50 650"));
	}

	[Fact]
	public void ComingSoonPageFollowsTheLastMissionWithoutPlayOrNext() {
		Open("mission");
		string screen = null;
		// Four taps on next move one page past the fourth mission; only the last report is kept.
		for (int i = 0; i < 4; i++) screen = Player.Run("tap 930 350");
		Assert.Contains("label \"即将开放 !\" comingSoom", screen);
		Assert.DoesNotContain("button next", screen);
		Assert.DoesNotContain("button playLevel", screen);
		Assert.Empty(Active("Bird"));
	}

	[Fact]
	public void DayLevelChoiceShowsUnlockedLockedOrNeitherAndPlaysAnUnlockedLevel() {
		var screen = Open("Level1", "Level_1_2=1", "Level_1_3=0", "Level_1_4=5");
		Assert.Contains("button unlockLevel2 345,335 90x98", screen);
		Assert.Contains("button lockLevel 400,550 90x98", screen);
		// Level_1_4 holds 5, which is neither 0 nor 1, so nothing is expected to be drawn at this
		// position.
		Assert.DoesNotContain("504,365", screen);
		// The point 380,380 lies inside the unlockLevel2 button at 345 to 435 by 335 to 433.
		var played = Player.Run("tap 380 380");
		Assert.Equal(2, PlayerPrefs.GetInt("SelectLevel"));
		Assert.Contains("sound: play button_Sound", played);
		Assert.Contains("indicator: Large", played);
		Assert.Contains("scene loaded: Game", played);
		Assert.Contains("ad: AdsBtnClick", played);

		Open("Level1");
		Assert.Contains("scene loaded: mission", Player.Run("tap 50 650"));
	}

	[Fact]
	public void NightLevelChoiceReadsNightKeysAndLoadsGameN() {
		var screen = Open("Level1", "night=1", "Level_1_2=0", "Level_1_2N=1");
		Assert.Contains("button unlockLevel2 345,335 90x98", screen);
		Assert.Contains("scene loaded: Game_N", Player.Run("tap 380 380"));

		Open("Level1", "night=1");
		Assert.Contains("scene loaded: mission_N", Player.Run("tap 50 650"));
	}

	[Fact]
	public void LockTapRequestsItsAdAndTheLevelStaysLocked() {
		Open("Level1", "Level_1_3=0");
		// The point 445,599 lies inside the lockLevel button at 400 to 490 by 550 to 648.
		var tapped = Player.Run("tap 445 599");
		Assert.Contains("ad: AdVideoLock_3", tapped);
		Assert.DoesNotContain("scene loaded", tapped);
		Assert.Equal(0, PlayerPrefs.GetInt("Level_1_3"));
	}

	[Fact]
	public void SetPreferncesResetsDayProgressAndLeavesNightKeys() {
		// The day keys reset by the call and the night key it must keep are set first, so the
		// call's effect shows in the asserts below.
		Open("Level1", "Level_0_1=1", "Level_7_8=1", "Level_1_3N=1");
		((LevelSelection)Object.FindObjectOfType(typeof(LevelSelection))).SetPrefernces();
		Assert.Equal(0, PlayerPrefs.GetInt("Level_0_1"));
		Assert.Equal(0, PlayerPrefs.GetInt("Level_7_8"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level_1_3N"));
	}

	[Fact]
	public void GameSceneTurnsOnTheSelectedMissionAndLevelOnly() {
		Open("Game", "SelectMission=3", "SelectLevel=5");
		Assert.Equal(new[] { "Mission 3", "Mission 3 Level 5" }, Active("Mission"));
	}

	[Fact]
	public void MissionHandlerLogsTheSelectedMission() {
		Assert.Contains("log: Mission 3", Open("Game_N", "SelectMission=3"));
	}

	[Fact]
	public void SelectMissionOutsideOneToFourLeavesEveryMissionOffAndLogsNothing() {
		// SelectMission 5 is outside 1 to 4, so no report line may contain Mission, neither a log
		// nor an object name.
		Assert.DoesNotContain("Mission", Open("Game", "SelectMission=5", "SelectLevel=1"));
	}

	[Fact]
	public void CameraTurnsAboutYEveryFrame() {
		Open("Game");
		var camera = Engine.Objects.Single(g => g.name == "Main Camera").transform;
		var before = camera.eulerAngles.y;
		// One second is 60 frames; the assert expects a 2 degree turn, compared to three decimal
		// places.
		Player.Run("wait 1");
		Assert.Equal(2, camera.eulerAngles.y - before, 3);
	}

	[Fact]
	public void ControlsTurnOnMultitouchAndMainDrawsTheLoaderBox() {
		Open("Game");
		Assert.True(Input.multiTouchEnabled);
		((mobilebuttons)Object.FindObjectOfType(typeof(mobilebuttons))).Main();
		Assert.Contains("box \"Loader Menu\" 10,10 100x90", Engine.Drawn);
	}

	[Fact]
	public void TapsMapThroughTheGuiMatrixOnALargerScreen() {
		Player.Start("--screen", "2048x1536");
		// At double the default screen the GUI matrix doubles every rect, so the tap at 1000,1340
		// falls inside 864 to 1264 by 1270 to 1414.
		Assert.Contains("button playStyle 864,1270 400x144", Player.Run("wait 3"));
		Assert.Contains("scene loaded: selectMode", Player.Run("tap 1000 1340"));
	}
}
