/*
 * Taps menu, missions and in-game buttons by name, then checks the loaded scene, the saved
 * progress and the lines the game writes out, where alerts, URLs and store results show up as
 * text. Each test begins on MainMenuScene with nothing saved, so maps stay locked until a test
 * completes a mission.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Map1StartsDayMissions()
	{
		Tap("Map1Button");
		Assert.True(Game.isMissions && Game.isDayMission);
		Assert.Equal("MissionsScene", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Map2Button", "GamePlayScene2")]
	[InlineData("Map3Button", "GamePlayScene3")]
	[InlineData("Map4Button", "GamePlayScene1")]
	public void MapsOpenFreePlayOnceUnlocked(string button, string scene)
	{
		Tap(button);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Contains("alert: Unlock Map", Output);

		// Index 3 of the button name is its digit, so Map2Button gives '2' - '1' = 1 and
		// Map4Button gives 3, the mission numbered one below the map.
		Game.CompleteMission(false, button[3] - '1');
		// Missions mode is set first so that the later check shows that opening a map turns it off
		// for free play.
		Game.isMissions = true;
		Tap(button);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.False(Game.isMissions);
	}

	[Fact]
	public void LockedMapOnAndroidOpensTheProListingAndProOpensAll()
	{
		Application.platform = RuntimePlatform.Android;
		Tap("Map2Button");
		Assert.Contains("url: market://details?id=com.example.goat.pro", Output);
		Assert.DoesNotContain("alert:", Output);

		Game.isProVersion = true;
		Tap("Map3Button");
		Assert.Equal("GamePlayScene3", Application.loadedLevelName);
	}

	[Fact]
	public void MissionButtonsSetTheMissionAndItsScene()
	{
		Tap("Map1Button");
		Tap("SheepButton");
		Assert.Contains("alert: Unlock Map", Output);
		Assert.Equal("MissionsScene", Application.loadedLevelName);

		// Completing mission 4 with the flag true lets FullButton start mission 5 in
		// GamePlayScene1.
		Game.CompleteMission(true, 4);
		Tap("FullButton");
		Assert.Equal(5, Game.missionNumber);
		Assert.Equal("GamePlayScene1", Application.loadedLevelName);

		Game.isDayMission = false;
		Application.LoadLevel("MissionsScene");
		Host.Run(1f);
		Tap("DeerButton");
		Assert.Equal(1, Game.missionNumber);
		Assert.Equal("GamePlayScene2", Application.loadedLevelName);
	}

	[Fact]
	public void UnlockRulesFollowTheMissionBeforeInTheSameSet()
	{
		Assert.True(Game.IsMissionUnlocked(false, 1));
		// Completing mission 2 of the true set unlocks mission 3 of that set only, and with
		// mission 1 not completed, mission 2 stays locked; levels follow the same one-below rule,
		// so level 3 opens and level 2 does not.
		Game.CompleteMission(true, 2);
		Assert.True(Game.IsMissionUnlocked(true, 3));
		Assert.False(Game.IsMissionUnlocked(false, 3));
		Assert.False(Game.IsMissionUnlocked(true, 2));
		Assert.True(Game.IsLevelUnlocked(3));
		Assert.False(Game.IsLevelUnlocked(2));
	}

	[Theory]
	[InlineData(7.0f, 1, "url: itms-apps://itunes.apple.com/app/id000000000")]
	[InlineData(6.1f, 1, "url: itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=000000000")]
	[InlineData(7.0f, 0, null)]
	public void LockAlertAnswerOpensTheProPage(float iOSVersion, int button, string url)
	{
		// The iOS version picks the link for the answer: 7.0 gives the app page and 6.1 the
		// reviews page, while answering with button 0 opens no page.
		Game.iOSVersion = iOSVersion;
		Tap("Map2Button");
		Assert.True(KTAlertView.sharedInstance.Answer(button));
		Assert.Equal(url != null, Output.Contains("url:"));
		// When no URL is expected this check passes on its own; the line above has already
		// required that no url: line appeared.
		Assert.True(url == null || Output.Contains(url));
	}

	[Fact]
	public void BackAndHomeGoToTheMenuAndHomeSubmitsOnlyForUnlimitedTime()
	{
		Tap("Map1Button");
		Tap("BackButton");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);

		Play();
		Tap("HomeButton");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.DoesNotContain("Game Center: score", Output);

		Game.isProVersion = true;
		Play();
		Tap("HomeButton");
		Assert.Contains("Game Center: score 0 submitted to goat_score", Output);
	}

	[Fact]
	public void RestartReloadsUnlessTheLoadingLabelShows()
	{
		Play("GamePlayScene3");
		Round.loadingLabel.gameObject.SetActive(true);
		Tap("RestartButton");
		// Split yields one more piece than there are matches, so Length - 1 counts the loads: the
		// first comes from Play, and a restart while the loading label is active adds none.
		Assert.Equal(1, Output.Split("scene: GamePlayScene3").Length - 1);

		Round.loadingLabel.gameObject.SetActive(false);
		Tap("RestartButton");
		Assert.Equal(2, Output.Split("scene: GamePlayScene3").Length - 1);
	}

	[Fact]
	public void GameCenterShowsOnIPhoneOnly()
	{
		Game.isProVersion = true;
		Play();
		Tap("HomeButton");
		Tap("GameCenterButton");
		Tap("AchievementsButton");
		Assert.Contains("Game Center leaderboard: goat_score 0", Output);
		Assert.Contains("Game Center achievements", Output);

		Application.platform = RuntimePlatform.Android;
		// The length is taken before the tap, so the check below proves that the Android tap
		// writes nothing at all.
		int shown = Output.Length;
		Tap("GameCenterButton");
		Assert.Equal(shown, Output.Length);
	}

	[Fact]
	public void StoreButtonsBuyOnlyWhatTheStorePaysFor()
	{
		Tap("TimeUnlimited");
		Tap("DynamiteUnlimited");
		Assert.Contains("store: unlimited_time not paid", Output);
		Assert.False(Game.IsUnlimitedTimePurchased() || Game.IsUnlimitedDynamitePurchased());

		AppStore.paidProducts.Add("unlimited_time");
		Tap("TimeUnlimited");
		Assert.True(Game.IsUnlimitedTimePurchased());
		Assert.False(Game.IsUnlimitedDynamitePurchased());

		AppStore.paidProducts.Add("unlimited_dynamite");
		Tap("RestoreButton");
		Assert.True(Game.IsUnlimitedDynamitePurchased());

		Application.platform = RuntimePlatform.Android;
		Tap("DynamiteUnlimited");
		Assert.Contains("url: market://details?id=com.example.goat.pro", Output);
	}

	[Fact]
	public void RiderToggleSavesItsNewValue()
	{
		Tap("RiderToggle");
		// Prefs start empty, so the first toggle saves 1 and the second saves 0.
		Assert.Equal(1, PlayerPrefs.GetInt("Rider"));
		Tap("RiderToggle");
		Assert.Equal(0, PlayerPrefs.GetInt("Rider"));
	}

	[Fact]
	public void MoreGamesShowsTheAdNetworksPage()
	{
		Tap("MoreGamesButton");
		Assert.Contains("ads: more apps page shown", Output);
	}

	[Fact]
	public void SceneSwitcherLoadsByBuildIndex()
	{
		Play("GamePlayScene2");
		Assert.Equal("GamePlayScene2", Object.FindObjectsOfType<SceneDisplayAndSwitcher>()[0].SceneDisplayName);
		Assert.True(Host.ClickGui("Next"));
		Assert.Equal("GamePlayScene3", Application.loadedLevelName);
		Assert.True(Host.ClickGui("Previous"));
		Assert.Equal("GamePlayScene2", Application.loadedLevelName);
	}
}
