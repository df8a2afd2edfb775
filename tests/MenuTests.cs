/*
 * Exercises the main menu end to end. Each test builds the menu through StartMenu, seeds saved
 * preferences or static state, and drives the menu through its handlers and the simulated clock
 * from Run. It then checks texts, panel positions, saved values and the scenes recorded as loaded.
 * A panel counts as open only when Shown finds it at its first tween position, so most such checks
 * follow a short Run that lets the slide finish.
 */
using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Set by StartMenu; every test reaches the menu through this field once it is started.
	/// </summary>
	MainMenu menu;

	/// <summary>
	/// Builds the menu scene and advances 0.1 seconds so the menu's start-up code has run before
	/// any assertion.
	/// </summary>
	MainMenu StartMenu()
	{
		menu = Scenes.Menu();
		Run(0.1f);
		return menu;
	}

	/// <summary>
	/// A panel still mid-slide is not at positions[0] yet, so it reads as hidden here.
	/// </summary>
	static bool Shown(AnimateTweenUsingPositionArray panel) { return panel.transform.localPosition == panel.positions[0]; }

	/// <summary>
	/// Marks all three tutorials as complete, so Play skips the tutorial routing and goes to real
	/// levels.
	/// </summary>
	static void DoneTutorials()
	{
		PreferenceManager.setMovementtutorial();
		PreferenceManager.setJumpTutorial();
		PreferenceManager.setSneakTutorial();
	}

	/// <summary>
	/// Captures everything written to Console.Out while act runs. The finally restores the previous
	/// writer even if act throws, so later tests do not write into this buffer.
	/// </summary>
	static string Logged(Action act)
	{
		StringWriter output = new StringWriter();
		TextWriter before = Console.Out;
		Console.SetOut(output);
		try { act(); }
		finally { Console.SetOut(before); }
		return output.ToString();
	}

	/// <summary>
	/// Saves an energy count and a Unix-seconds timestamp secondsAgo in the past; for example,
	/// SetEnergy(3, 1500) stamps 25 minutes before now.
	/// </summary>
	static void SetEnergy(int energy, long secondsAgo)
	{
		PlayerPrefs.SetInt("Energy", energy);
		PlayerPrefs.SetString("EnergyTime", (DateTimeOffset.UtcNow.ToUnixTimeSeconds() - secondsAgo).ToString());
	}

	[Fact]
	public void MenuStartSetsUpTheSavedGameAndTheScreen()
	{
		PlayerPrefs.SetInt("XP_LEVEL", 3);
		PlayerPrefs.SetInt("XP_POINTS", 150);
		PlayerPrefs.SetInt("PlayerCash", 40);
		StartMenu();

		Assert.True(PreferenceManager.isLevelUnlocked(1));
		Assert.True(PreferenceManager.isItemBought(1));
		Assert.Equal(1, PreferenceManager.getItemEquipped());
		Assert.Equal("3", menu.levelNumber.text);
		// Level 3 with 150 points is asserted to fill exactly half the bar.
		Assert.Equal(0.5f, menu.levelBar.localScale.x, 3);
		Assert.Equal("40", menu.cashCurrency.text);
		Assert.Equal("0", menu.coinCurrency.text);
		Assert.Equal("10/10", menu.mEnergyBar.valueText.text);
		// Start counts one ad and leaves the interstitial READY; the native ad panel stays hidden
		// because no native ad was flagged.
		Assert.Equal(1, AdManager.AD_COUNT);
		Assert.Equal(MoPubManager.INTERSTITIAL_STATES.READY, MoPubManager.INTERSTITIAL_AD_STATE);
		Assert.False(Shown(menu.TapDaqScreen));
		Assert.False(Constants.isFirstGameLaunch);
		Assert.Equal(Constants.Android_Scene.MENU, Constants.Current_Scene);
	}

	[Fact]
	public void MenuStartKeepsTheEquippedItemAndShowsTheNativeAdWhenTapdaqHasOne()
	{
		PreferenceManager.setItemEquipped(3);
		// Flagged before start so the menu finds an ad when it checks.
		TapdaqTest.MainMenuNativeAd_State = true;
		StartMenu();
		// The extra 0.6 seconds lets the native ad panel reach its shown position.
		Run(0.6f);
		Assert.Equal(3, PreferenceManager.getItemEquipped());
		Assert.True(Shown(menu.TapDaqScreen));
		Assert.True(GameObject.FindGameObjectWithTag("Tapdaq").GetComponent<TapdaqTest>().camera.activeSelf);
	}

	[Fact]
	public void PlayOnAFreshInstallLoadsTutorialLevelOneTwoSecondsLater()
	{
		StartMenu();
		menu.SendMessage("OnPlayButtonPressed");
		// A fresh install selects tutorial level 1 at once, but the load waits: nothing is loaded
		// at 1.9 seconds and one load has happened by 2.1.
		Assert.Equal(1, Constants.Selected_Level);
		Run(1.9f);
		Assert.Empty(Application.LoadedLevels);
		Run(0.2f);
		Assert.Equal(new[] { "LoadingScene" }, Application.LoadedLevels);
		// Playing the tutorial leaves energy at its full 10.
		Assert.Equal(10f, EnergyManager.EnergyValue);
		Assert.Equal("School escape", SwitchScreenScript.Target);
	}

	[Fact]
	public void PlayTakesTheTutorialsInOrderThenTheFirstLevelThenThePicker()
	{
		StartMenu();
		Tank3DBeforePlayTutorial welcome = null;
		Host.Build(() =>
		{
			welcome = new GameObject("Welcome").AddComponent<Tank3DBeforePlayTutorial>();
			welcome.scroll = welcome.gameObject.AddComponent<BoxCollider>();
			welcome.OptionsButtons = new Transform[0];
			welcome.PlayEnforcer = new GameObject("PlayEnforcer").transform;
		});
		PreferenceManager.setMovementtutorial();
		// With only the movement tutorial done, Play shows the welcome screen (seen through its
		// log line), activates its PlayEnforcer and selects level 2, the next tutorial.
		Assert.Contains("Welcome:Play", Logged(() => menu.OnPlayButtonPressed()));
		Assert.True(welcome.PlayEnforcer.gameObject.activeSelf);
		Assert.Equal(2, Constants.Selected_Level);
		PreferenceManager.setJumpTutorial();
		menu.OnPlayButtonPressed();
		Assert.Equal(3, Constants.Selected_Level);
		PreferenceManager.setSneakTutorial();
		// The 3-second run lets the two queued loads, for levels 2 and 3, complete.
		Run(3f);
		Assert.Equal(2, Application.LoadedLevels.Count);

		// With every tutorial done, Play selects level 1, hides the enforcer, spends one energy
		// point (10 to 9) and clears the first-launch flag.
		menu.OnPlayButtonPressed();
		Assert.Equal(1, Constants.Selected_Level);
		Assert.False(welcome.PlayEnforcer.gameObject.activeSelf);
		Assert.Equal(9f, EnergyManager.EnergyValue);
		Assert.False(PreferenceManager.isFirstLaunch());
		Run(3f);
		Assert.Equal(3, Application.LoadedLevels.Count);

		// Once a second level is unlocked, Play opens the level picker instead of loading. The
		// load count stays at 3, lock index 1 is hidden and lock index 2 still shown.
		PreferenceManager.setLevelUnlocked(2);
		menu.OnPlayButtonPressed();
		Run(0.6f);
		Assert.Equal(MainMenu.View.LEVELS, menu.currentView);
		Assert.True(menu.ModeObj.activeSelf);
		Assert.False(menu.PlayButton.activeSelf);
		Assert.True(Shown(menu.LevelsMain));
		Assert.False(menu.levels.levelLocks[1].activeSelf);
		Assert.True(menu.levels.levelLocks[2].activeSelf);
		Assert.False(menu.TopBar.GetComponent<TopBarManipulator>().menuOnlyItems[0].activeSelf);
		Assert.Equal(3, Application.LoadedLevels.Count);
	}

	[Fact]
	public void RiotLevelsLoadHintModeAndNoEnergyOpensTheEnergyPanel()
	{
		DoneTutorials();
		StartMenu();
		// Riot mode routes the gameplay load to the hintMode scene.
		Constants.SelectedGameMode = Constants.GAME_MODE.RIOT;
		menu.loadGameplayScene();
		Run(3f);
		Assert.Equal(new[] { "hintMode" }, Application.LoadedLevels);

		// With zero energy stamped 300 seconds ago, the load is refused, the count stays at one,
		// and the energy panel opens with its wait text.
		SetEnergy(0, 300);
		menu.loadGameplayScene();
		Run(3f);
		Assert.Single(Application.LoadedLevels);
		Assert.True(Shown(menu.Energy));
		Assert.Equal("1", menu.energyTime.text);
	}

	[Fact]
	public void EnergyPanelShowsTheWaitAndRefillsOnlyWithAReadyAd()
	{
		StartMenu();
		// At full energy the panel reports full and hides the refill button.
		menu.SendMessage("OnEnergyPressed");
		Assert.Equal("YOUR ENERGY IS CURRENTLY FULL", menu.energyFillText.text);
		Assert.False(menu.energyFillButton.activeSelf);
		menu.SendMessage("OnEnergyRefillCanceled");

		// Energy 4 stamped one second ago shows the wait and offers the refill button.
		SetEnergy(4, 1);
		menu.SendMessage("OnEnergyPressed");
		Assert.Equal("1", menu.energyTime.text);
		Assert.True(menu.energyFillButton.activeSelf);
		// A refill is granted only with a READY interstitial. LOADING leaves energy at 4; READY
		// adds one point to reach 5, records one shown ad and closes the panel.
		MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.LOADING;
		menu.SendMessage("OnEnergyRefillPressed");
		Assert.Equal(4f, EnergyManager.EnergyValue);

		MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.READY;
		menu.SendMessage("OnEnergyRefillPressed");
		Assert.Equal(5f, EnergyManager.EnergyValue);
		Assert.Single(MoPub.Shown);
		Run(0.6f);
		Assert.False(Shown(menu.Energy));
		Assert.Equal("5/10", menu.mEnergyBar.valueText.text);
	}

	[Fact]
	public void EnergyComesBackOnePointPerTenMinutesUpToTen()
	{
		// 1500 seconds is 25 minutes, so at one point per ten minutes two points return and 3
		// becomes 5.
		SetEnergy(3, 1500);
		StartMenu();
		Assert.Equal("5/10", menu.mEnergyBar.valueText.text);
		menu.SendMessage("OnEnergyPressed");
		Assert.True(menu.energyFillButton.activeSelf);
		// A stamp 100000 seconds old would return far more than ten points; after the 10.1-second
		// run the bar shows the new save capped at 10/10.
		SetEnergy(5, 100000);
		Run(10.1f);
		Assert.Equal("10/10", menu.mEnergyBar.valueText.text);
	}

	[Fact]
	public void BackClosesIAPThenEnergyThenReturnsToStartThenQuits()
	{
		DoneTutorials();
		// Both flags are set so that Play later opens the level picker directly.
		PreferenceManager.setFirstLaunch();
		StartMenu();
		menu.SendMessage("OnAdCashPressed");
		// Back unwinds the purchase screen in steps. After the first press the cash page is open;
		// the second press closes the page but keeps the purchase view; only the third press
		// leaves it.
		menu.OnBackButtonPressed();
		Assert.True(menu.isIAPView);
		Run(0.6f);
		Assert.True(menu.IAPScreen.GetComponent<IAPScreenManager>().cashPage.activeSelf);
		menu.OnBackButtonPressed();
		Assert.True(menu.isIAPView);
		Assert.False(menu.IAPScreen.GetComponent<IAPScreenManager>().cashPage.activeSelf);
		menu.OnBackButtonPressed();
		Assert.False(menu.isIAPView);

		menu.SendMessage("OnEnergyPressed");
		menu.OnPlayButtonPressed();
		// With the energy panel open over the level picker, Back closes the panel first and keeps
		// the view at LEVELS.
		menu.OnBackButtonPressed();
		Run(0.6f);
		Assert.False(Shown(menu.Energy));
		Assert.Equal(MainMenu.View.LEVELS, menu.currentView);

		// Back from LEVELS returns to START, restores the Play button and the menu-only top bar
		// item, and does not quit.
		menu.OnBackButtonPressed();
		Run(0.6f);
		Assert.Equal(MainMenu.View.START, menu.currentView);
		Assert.True(menu.PlayButton.activeSelf);
		Assert.False(Shown(menu.LevelsMain));
		Assert.True(menu.TopBar.GetComponent<TopBarManipulator>().menuOnlyItems[0].activeSelf);
		Assert.False(Application.QuitRequested);

		// Back at START with nothing open requests quit.
		menu.OnBackButtonPressed();
		Assert.True(Application.QuitRequested);
	}

	[Fact]
	public void StoreScrollsToTheEquippedItemAndSelectionLocksInputBriefly()
	{
		StartMenu();
		// Item 4 is bought and equipped. Its marks sit at index 3, and the store scroll is
		// asserted at 0.3.
		PreferenceManager.setitemBought(4);
		PreferenceManager.setItemEquipped(4);
		menu.SendMessage("onStorePressed");
		Run(0.6f);
		Assert.Equal(MainMenu.View.STORE, menu.currentView);
		Assert.Equal(0.3f, menu.StoreScreen.GetComponentInChildren<tk2dUIScrollableArea>().Value, 3);
		NewStoreScript store = menu.StorePrefab.GetComponent<NewStoreScript>();
		Assert.True(store.boughtMarks[3].activeSelf);
		Assert.False(store.boughtMarks[2].activeSelf);
		Assert.True(store.equippedMarks[3].activeSelf);
		Assert.False(store.equippedMarks[0].activeSelf);
		Assert.True(Shown(menu.BackButton));
		// The store screen has z rotation 0 while open and 180 after leaving.
		Assert.Equal(0f, menu.StoreScreen.transform.eulerAngles.z, 1);

		// ItemSelected blocks Back for a moment: a press 0.8 seconds later is ignored, and a press
		// at 1.0 seconds returns to START.
		menu.ItemSelected();
		Run(0.8f);
		menu.OnBackButtonPressed();
		Assert.Equal(MainMenu.View.STORE, menu.currentView);
		Run(0.2f);
		menu.OnBackButtonPressed();
		Assert.Equal(MainMenu.View.START, menu.currentView);
		// Leaving the store starts the player's Attacking animation, which is off again within 1.1
		// seconds.
		Assert.True(menu.playerAnim.GetBool("Attacking"));
		Run(1.1f);
		Assert.False(menu.playerAnim.GetBool("Attacking"));
		Assert.Equal(180f, menu.StoreScreen.transform.eulerAngles.z, 1);
	}

	[Fact]
	public void BillingAnswersUnpaidAndOnlyABoughtRemovalTurnsAdsOff()
	{
		StartMenu();
		menu.SendMessage("OnAdCoinsPressed");
		Assert.True(menu.isIAPView);
		Assert.False(PreferenceManager.AdsRemoved);
		// Purchase 75 leaves the shown cash equal to the saved 75, so that answer credits nothing.
		// Only the call with 0 sets AdsRemoved.
		PreferenceManager.setPlayerCash(75);
		InAppHandler.TestPurchase(75);
		Assert.Equal("75", menu.cashCurrency.text);
		InAppHandler.TestPurchase(0);
		Assert.True(PreferenceManager.AdsRemoved);
	}

	[Fact]
	public void LevelUpOffersTheRatingAtLevelsTwoAndFiveUntilRated()
	{
		StartMenu();
		PlayerPrefs.SetInt("XP_LEVEL", 3);
		// On the level-up screen, Back neither leaves START nor quits. Continuing at level 3
		// offers no rating.
		menu.gameObject.SendMessage("ShowLevelUpScreen", 3);
		Assert.Equal("3", menu.levelUpScreenVal.text);
		Run(0.6f);
		Assert.True(Shown(menu.LevelUp));
		menu.OnBackButtonPressed();
		Assert.Equal(MainMenu.View.START, menu.currentView);
		Assert.False(Application.QuitRequested);
		menu.SendMessage("OnLevelUpContinuePressed");
		Run(1.2f);
		Assert.False(Shown(menu.LevelUp));
		Assert.False(Shown(menu.RateUs));

		// Continuing at level 5 offers the rating; LATER hides it without marking it rated.
		PlayerPrefs.SetInt("XP_LEVEL", 5);
		menu.SendMessage("OnLevelUpContinuePressed");
		Run(1.2f);
		Assert.True(Shown(menu.RateUs));
		menu.SendMessage("RateUsLATER");
		Run(0.6f);
		Assert.False(Shown(menu.RateUs));
		Assert.False(PreferenceManager.HasRatedUs);

		// Level 2 also offers the rating; YES marks it rated and opens the store page once.
		PlayerPrefs.SetInt("XP_LEVEL", 2);
		menu.SendMessage("OnLevelUpContinuePressed");
		Run(1.2f);
		menu.SendMessage("RateUsYES");
		Assert.True(PreferenceManager.HasRatedUs);
		Assert.Equal(new[] { "market://details?id=com.example.app" }, Application.OpenedURLs);

		// After rating, continuing no longer offers it, even at level 2.
		menu.SendMessage("RateUsNO");
		Run(0.6f);
		menu.SendMessage("OnLevelUpContinuePressed");
		Run(1.2f);
		Assert.False(Shown(menu.RateUs));
	}

	[Fact]
	public void LeaderboardReachesTheSignInService()
	{
		StartMenu();
		// The leaderboard press reaches the sign-in service, which logs that no player is signed
		// in.
		Assert.Contains("no player is signed in", Logged(() => menu.SendMessage("OnLeaderboardPressed")));
	}
}
