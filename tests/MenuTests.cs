using Example;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuStartSetsUpTheSavedGameAndTheScreen()
	{
		PlayerPrefs.SetInt("XP_LEVEL", 3);
		PlayerPrefs.SetInt("XP_POINTS", 150);
		PlayerPrefs.SetInt("PlayerCash", 40);
		MainMenu menu = Scenes.Menu();
		Run(0.1f);

		Assert.True(PreferenceManager.isLevelUnlocked(1));
		Assert.True(PreferenceManager.isItemBought(1));
		Assert.Equal(1, PreferenceManager.getItemEquipped());
		Assert.Equal("3", menu.levelNumber.text);
		Assert.Equal(0.5f, menu.levelBar.localScale.x, 3);
		Assert.Equal("40", menu.cashCurrency.text);
		Assert.Equal("0", menu.coinCurrency.text);
		Assert.Equal("10/10", menu.mEnergyBar.valueText.text);
		Assert.Equal(1, AdManager.AD_COUNT);
		Assert.Equal(MoPubManager.INTERSTITIAL_STATES.READY, MoPubManager.INTERSTITIAL_AD_STATE);
		Assert.False(menu.TapDaqScreen.gameObject.activeSelf && menu.TapDaqScreen.transform.localPosition == Vector3.zero);
		Assert.Equal(Constants.Android_Scene.MENU, Constants.Current_Scene);
	}

	[Fact]
	public void PlayOnAFreshInstallLoadsTutorialLevelOneTwoSecondsLater()
	{
		MainMenu menu = Scenes.Menu();
		Run(0.1f);
		menu.SendMessage("OnPlayButtonPressed");
		Assert.Equal(1, Constants.Selected_Level);
		Run(1.9f);
		Assert.Empty(Application.LoadedLevels);
		Run(0.2f);
		Assert.Equal(new[] { "LoadingScene" }, Application.LoadedLevels);
		Assert.Equal(10f, EnergyManager.EnergyValue);
	}
}
