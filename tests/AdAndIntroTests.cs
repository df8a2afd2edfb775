/*
 * Scenario tests for the ad layer and for menu and tutorial scene pieces, each building objects in
 * a Host.Build callback and then advancing simulated time with Host.Step or Host.Run before
 * asserting. Static state such as ad-removal flags, back-button locks and event subscriptions
 * carries across calls, so each test either sets what it relies on or removes what it adds. The ad
 * tests call the AdManager load and show methods in a fixed order, because the expected ad counts
 * and states depend on it.
 */
using System;
using Example;
using UnityEngine;
using Xunit;

public class AdAndIntroTests : GameTest
{
	/// <summary>
	/// Creates a fresh GameObject carrying one component of type T and returns that component,
	/// setting the tag only when one is passed so the default tag stays otherwise.
	/// </summary>
	static T Make<T>(string name, string tag = null) where T : Component
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		return go.AddComponent<T>();
	}

	[Fact]
	public void MoPubShowsTheVideoUnitEveryThirdCountAndNothingOnceAdsAreRemoved()
	{
		// One frame after a load, the first show is expected to use the all-interstitial unit and
		// to leave the state at LOADED.
		AdManager.LoadMopub();
		Host.Step(0.1f);
		AdManager.ShowMopub();
		Assert.Equal(new[] { AdManager.MP_AllInterstitial }, MoPub.Shown);
		Assert.Equal(MoPubManager.INTERSTITIAL_STATES.LOADED, MoPubManager.INTERSTITIAL_AD_STATE);

		// Two loads with no frame between them keep the state at LOADING, so the frame step below
		// is what finishes the load.
		AdManager.LoadMopub();
		AdManager.LoadMopub();
		Assert.Equal(MoPubManager.INTERSTITIAL_STATES.LOADING, MoPubManager.INTERSTITIAL_AD_STATE);
		Host.Step(0.1f);
		// This is the third count, and it is expected to show the video unit, which becomes the
		// second entry in MoPub.Shown.
		AdManager.ShowMopub();
		Assert.Equal(3, AdManager.AD_COUNT);
		Assert.Equal(AdManager.MP_VIDEO, MoPub.Shown[1]);

		// With ads removed, MoPub loading still reaches LOADED, but an AdMob request is expected
		// to leave the interstitial field null.
		PreferenceManager.AdsRemoved = true;
		AdManager.interstitial = null;
		AdManager.LoadMopub();
		Host.Step(0.1f);
		Assert.Equal(MoPubManager.INTERSTITIAL_STATES.LOADED, MoPubManager.INTERSTITIAL_AD_STATE);
		AdManager.RequestAdMobInterstitial();
		Assert.Null(AdManager.interstitial);
	}

	[Fact]
	public void AdMobInterstitialIsRequestedShownAndRequestedAgainOnClose()
	{
		// The flag is set explicitly here because the previous test sets it to true.
		PreferenceManager.AdsRemoved = false;
		AdManager.interstitial = null;
		AdManager.RequestAdMobInterstitial();
		GoogleMobileAds.Api.InterstitialAd first = AdManager.interstitial;
		Assert.True(first.IsLoaded());
		// Showing the interstitial is expected to request a new one, so the field then holds a
		// different instance that is already loaded.
		AdManager.ShowAdmobInterstitial();
		Assert.NotSame(first, AdManager.interstitial);
		Assert.True(AdManager.interstitial.IsLoaded());
	}

	[Fact]
	public void TurretMonitorNeedsLeftPastTheThresholdBeforeRight()
	{
		int left = 0, right = 0;
		Action onLeft = () => left++, onRight = () => right++;
		// The events are static, so the handlers are removed in the finally block and counts
		// cannot leak into other tests.
		Tank3DTurretRotationMonitor.OnLeftDone += onLeft;
		Tank3DTurretRotationMonitor.OnRightDone += onRight;
		try
		{
			CNJoystick stick = null;
			Host.Build(() =>
			{
				stick = Make<CNJoystick>("Stick");
				stick.gameObject.AddComponent<SingleJoyStickController>().stick = stick;
				Make<Tank3DTurretRotationMonitor>("Monitor");
			});
			stick.SetAxes(0.5f, 0);
			Host.Step(0.1f);
			// After a frame at 0.5, a single frame at -0.2 raises nothing, and the left event
			// fires only on the next frame held at -0.2.
			stick.SetAxes(-0.2f, 0);
			Host.Step(0.1f);
			Assert.Equal(0, left + right);
			Host.Step(0.1f);
			Assert.Equal(1, left);
			// Right is counted only after left has completed.
			stick.SetAxes(0.3f, 0);
			Host.Step(0.1f);
			Assert.Equal(1, right);
		}
		finally
		{
			Tank3DTurretRotationMonitor.OnLeftDone -= onLeft;
			Tank3DTurretRotationMonitor.OnRightDone -= onRight;
		}
	}

	[Fact]
	public void AfterFirstLevelTutorialTypesIntoTheFirstEmptyLabelWithBackLocked()
	{
		Tank3DAfterFirstLevelPlayTutorial tutorial = null;
		TextMesh filled = null, empty = null;
		MainMenu menu = Scenes.Menu();
		Host.Build(() =>
		{
			tutorial = Make<Tank3DAfterFirstLevelPlayTutorial>("Tutorial");
			tutorial.scroll = tutorial.gameObject.AddComponent<BoxCollider>();
			tutorial.PlayEnforcer = new GameObject("PlayEnforcer").transform;
			tutorial.PlayEnforcer.gameObject.SetActive(false);
			filled = Make<TextMesh>("Title");
			filled.text = "Mission";
			filled.transform.SetParent(tutorial.PlayEnforcer, true);
			empty = Make<TextMesh>("Body");
			empty.transform.SetParent(tutorial.PlayEnforcer, true);
		});
		// Building the tutorial is expected to lock the back button and make the scroll collider a
		// trigger at once.
		Assert.True(Constants.isBackButtonDisabled);
		Assert.True(tutorial.scroll.isTrigger);
		// After 0.8 s a back press must not quit, the enforcer panel is shown, and typing has
		// begun only in the label whose text was empty.
		Host.Run(0.8f, 0.01f);
		menu.OnBackButtonPressed();
		Assert.False(Application.QuitRequested);
		Assert.True(tutorial.PlayEnforcer.gameObject.activeSelf);
		Assert.StartsWith("W", empty.text);
		Assert.Equal("Mission", filled.text);
		Host.Run(6f, 0.01f);
		Assert.Equal("Well done Captain! You performed remarkebaly\nas expected!\nNow start the next mission, we expect nothing\nless from you.", empty.text);
		// Disabling the tutorial is expected to release the back lock, so the next press quits,
		// and to restore the scroll collider to a non-trigger.
		tutorial.gameObject.SetActive(false);
		menu.OnBackButtonPressed();
		Assert.True(Application.QuitRequested);
		Assert.False(tutorial.scroll.isTrigger);
	}

	[Fact]
	public void MenuPiecesWelcomeEncounterPointerAndComingSoon()
	{
		Tank3DBeforePlayTutorial welcome = null;
		Tank3DEncounter encounter = null;
		Tank3DTutorialPointerAnimation pointer = null;
		AnimateTweenUsingPositionArray comingSoon = null;
		Host.Build(() =>
		{
			welcome = Make<Tank3DBeforePlayTutorial>("Welcome");
			welcome.scroll = welcome.gameObject.AddComponent<BoxCollider>();
			welcome.OptionsButtons = new[] { new GameObject("Options").transform };
			encounter = Make<Tank3DEncounter>("Encounter");
			encounter.Id = 7;
			pointer = Make<Tank3DTutorialPointerAnimation>("Pointer");
			pointer.IsScaleAnimation = true;
			pointer.ScaleFactor = 2f;
			comingSoon = Make<AnimateTweenUsingPositionArray>("ComingSoon");
			comingSoon.positions = new[] { Vector3.zero, new Vector3(0, 500, 0) };
			comingSoon.transform.localPosition = comingSoon.positions[1];
			comingSoon.gameObject.AddComponent<ComingSoonNewLevels>();
		});
		// The welcome piece sets its gameplay flag during Build, and it hides the options buttons
		// within the first 0.25 s.
		Assert.True(Tank3DBeforePlayTutorial.GoToGameplay);
		Host.Step(0.25f);
		Assert.False(welcome.OptionsButtons[0].gameObject.activeSelf);

		int reported = 0;
		Tank3DEncounter.OnTankEncounter = id => reported = id;
		// A collider with the default tag is ignored, and only a collider tagged MoPubManager
		// reports the encounter's Id.
		encounter.gameObject.SendMessage("OnTriggerEnter", Make<BoxCollider>("Tank"));
		Assert.Equal(0, reported);
		encounter.gameObject.SendMessage("OnTriggerEnter", Make<BoxCollider>("Tank", "MoPubManager"));
		Assert.Equal(7, reported);
		// The first report disables the encounter, so the third trigger reports nothing.
		Assert.False(encounter.enabled);
		reported = 0;
		encounter.gameObject.SendMessage("OnTriggerEnter", Make<BoxCollider>("Tank", "MoPubManager"));
		Assert.Equal(0, reported);
		// The static callback is cleared so later tests do not write into this local variable.
		Tank3DEncounter.OnTankEncounter = null;

		// With ScaleFactor 2, the pointer is expected at scale 2 after 0.25 s and back at scale 1
		// after a further 0.5 s.
		Host.Step(0.25f);
		Assert.Equal(new Vector3(2, 2, 0), pointer.transform.localScale);
		Host.Step(0.5f);
		Assert.Equal(Vector3.one, pointer.transform.localScale);

		// The message slides from positions[1] to positions[0] within 1 s and returns to
		// positions[1] within the next 3 s.
		comingSoon.SendMessage("ShowComingSoonMsg");
		Host.Run(1f, 0.1f);
		Assert.Equal(Vector3.zero, comingSoon.transform.localPosition);
		Host.Run(3f, 0.1f);
		Assert.Equal(comingSoon.positions[1], comingSoon.transform.localPosition);
	}
}
