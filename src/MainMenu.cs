/*
 * Runs the main menu scene. It restores saved progress and currency into the UI, then moves among
 * the start, store, levels, energy, in-app purchase, level-up and rate prompts by tweening panels
 * in and out. Start shows the native ad, asks AdManager to load the next MoPub ad, begins
 * refreshing the energy bar and can jump straight into play when Constants.OnNextPressed is set.
 * The Play and level buttons decide whether a tutorial level, the first level or the level list
 * comes next. Loading a level costs energy, fades the screen and switches scenes. The ignoreInput
 * flag and the view flags decide what the back button does.
 */
using System.Collections;
using System;
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public enum LevelType
    {
        SERIAL = 0,
        RANDOM = 1,
        SPECIAL = 2
    }

    public enum View
    {
        START = 0,
        STORE = 1,
        LEVELS = 2,
        MODES = 3
    }

    public static bool IsTutorialAllowed = false;

    /// <summary>
    /// Each static event starts with an empty delegate, so invoking it with no subscribers does not
    /// throw a NullReferenceException.
    /// </summary>
    public static event Action OnPlayPressed = delegate { };
    public static event Action OnPlayFromStore = delegate { };
    public static event Action OnLevel1Pressed = delegate { };
    public static event Action OnUpgradePressedEvent = delegate { };
    public static event Action OnBackPressed = delegate { };

    public GameObject TopBar;
    public GameObject ModeObj;
    public CameraFade fadeOverlay;
    public GameObject door;
    public GameObject player;

    public GameObject StorePrefab;

    public GameObject StoreScreen;
    public GameObject StoreButton;
    public GameObject PlayButton;
    public GameObject LeaderBoardButton;
    public GameObject energyFillButton;

    public Animator anim;
	
    public AnimateTweenUsingPositionArray BackButton;
    public AnimateTweenUsingPositionArray TapDaqScreen;
    public AnimateTweenUsingPositionArray Energy;

    public AnimateTweenUsingPositionArray LevelsMain;
    public AnimateTweenUsingPositionArray LevelScreen;
    public AnimateTweenUsingPositionArray RiotLevelScreen;
    
    public AnimateTweenUsingPositionArray RateUs;
    public AnimateTweenUsingPositionArray LevelUp;

    public AnimateTweenUsingPositionArray IAPScreen;

    public TextMesh connectingScreenTxt;
    
    public TextMesh coinCurrency;
    public TextMesh cashCurrency;

    public TextMesh energyFillText;
    /// <summary>
    /// Holds the energy panel's original text the first time the panel opens, so it can be put back
    /// after the full-energy message has replaced it.
    /// </summary>
    string energyFillDefault;

    public TextMesh levelNumber;
    public Transform  levelBar;

    public TextMesh levelUpScreenVal;
    public TextMesh levelUpScreenReward;

    public GameObject WeaponLockingItem;

    public bool isPlayScreen = true;

    public TextMesh energyTime;
    public LevelButtonsInitializer levels;

    public LevelType selectedLevelType = LevelType.SERIAL;
    public View currentView;

    /// <summary>
    /// Flags checked by the back button; IAP view goes first, then energy view, then currentView.
    /// </summary>
    private bool isEnergyView = false;

    private bool isHealthView = false;
    private bool isLeaderboardView = false;

    public bool isIAPView = false;

    public AudioSource energyRefillSound;
    public AudioSource energyConsumedSound;
    public AudioSource levelUpSound;

    /// <summary>
    /// While true, OnBackButtonPressed does nothing. Panels set it for the length of their
    /// animations or modal prompts.
    /// </summary>
    private bool ignoreInput = false;
    private bool isOnConnectingScreen = false;
    public void SetIgnoreInput(bool flag) { ignoreInput = flag; }

    void setDefaultLevels()
    {

        PreferenceManager.setLevelUnlocked(1);
    }

    public EnergyBar mEnergyBar;

    /// <summary>
    /// Refreshes the bar every 10 seconds for as long as this component's coroutines run, so energy
    /// that regains over time shows up without any input.
    /// </summary>
    IEnumerator UpdateEnergyBar()
    {
        while (true)
        {
            mEnergyBar.updateBar(EnergyManager.EnergyValue);
            yield return new WaitForSeconds(10);
        }
    }

    public Animator playerAnim;

    public bool isAttacking = false;

    private TapdaqTest tapdaqObj;

    private bool isShowingConnectingForLeaderboard;
    private bool loadingEnergy;

    /// <summary>
    /// Resolves the Tapdaq component by tag before anything else, because showTapDaqMainmenuAd and
    /// the back button use tapdaqObj and TapDaqScreen.
    /// </summary>
    void Start()
    {
        tapdaqObj = GameObject.FindGameObjectWithTag ("Tapdaq").GetComponent<TapdaqTest> ();
		TapDaqScreen = tapdaqObj.Adpanel_MainMenu.GetComponent<AnimateTweenUsingPositionArray> ();
        showTapDaqMainmenuAd();

        Constants.isPlayPressed = true;		
        if (Constants.isFirstGameLaunch)
        {
            AdManager.ShowPHContent(AdManager.PH_GAMELAUNCH);
            Constants.isFirstGameLaunch = false;
        }
        // Each visit to the main menu advances the MoPub ad counter and requests the matching ad,
        // so an ad is ready to show later, for example on energy refill.
        AdManager.LoadMopub();

        StartCoroutine(UpdateEnergyBar());

        fadeOverlay.SetScreenOverlayColor(new Color(0, 0, 0, 0));

        setDefaultLevels();

        // Marks item 1 as owned on every start, and equips it when nothing is equipped (value 0).
        PreferenceManager.setitemBought(1);

        if (PreferenceManager.getItemEquipped() == 0)
        {
            PreferenceManager.setItemEquipped(1);
        }

        Constants.level = PreferenceManager.getXP_LEVEL();
        mEnergyBar.updateBar(EnergyManager.EnergyValue);

        if (!Constants.OnNextPressed)
        {
            GAManager.Instance.LogDesignEvent("SplashStart:MainMenuScreen");
        }
        
        Constants.reset();

        reloadCash();
        Constants.Current_Scene = Constants.Android_Scene.MENU;

        int a = 1, b = 1;

        // The ref arguments come back filled, and a/b sets the bar's width. For example, a=3 and
        // b=10 give an x scale of 0.3.
        int currentLevel = PreferenceManager.getXP_LEVEL(ref a, ref b);
        levelNumber.text = currentLevel.ToString();
        levelBar.localScale = new Vector3((float)a / (float)b, 1, 1);

        InAppHandler.initialize();
        
        reloadCash();


        // When arriving through a Next action, Play is pressed automatically. OnPlayButtonPressed
        // clears OnNextPressed at its end.
        if (Constants.OnNextPressed)
        {
            OnPlayButtonPressed();
        }

    }

    /// <summary>
    /// Does nothing unless Tapdaq has reported a native ad for the main menu. Otherwise it turns on
    /// the ad camera, slides the panel in and records an impression.
    /// </summary>
    public void showTapDaqMainmenuAd()
    {
        if(TapdaqTest.MainMenuNativeAd_State) {
            tapdaqObj.camera.SetActive(true);
            TapDaqScreen.gameObject.SetActive(true);

            TapDaqScreen.MoveToPostion(0);

            GAManager.Instance.LogDesignEvent("TAPDAQ:MainMenuAdDisplay:"+Constants.Selected_Level);
            tapdaqObj.MainMenuAdImpression();
        }
    }
    public void hideTapDaqMainmenuAd()
    {
        // Cleared whether or not an ad was on screen.
        isPlayScreen = false;
        if (TapdaqTest.MainMenuNativeAd_State)
        {
            TapDaqScreen.MoveToPostion(1);
            tapdaqObj.camera.SetActive(false);
        }
    }

    private void SetTopBarForRestScreens()
    {
    }

    private void onStorePressed()
    {
        StorePrefab.GetComponent<NewStoreScript>().refreshItems();

        int currentEquipped = PreferenceManager.getItemEquipped();

        // Scrolls the store so the equipped item is in view at 10 percent per item index. Item 1
        // gives 0, item 4 gives 0.3, and item 0 is clamped to 0 by the -1 check.
        StoreScreen.gameObject.GetComponentInChildren<tk2dUIScrollableArea>().SetScrollPercentWithoutEvent((currentEquipped - 1) == -1 ? 0 : ((currentEquipped - 1) * .1f));

        currentView = View.STORE;
        BackButton.MoveToPostion(0);

        PlayButton.SetActive(false);

        LeanTween.rotateZ(StoreScreen, 0, 0.5f).setEase(LeanTweenType.easeOutBack);
        GAManager.Instance.LogDesignEvent("Store");
    }

    /// <summary>
    /// Blocks back input for 0.9 seconds while the selection animation plays. Invoke finds
    /// SelectionAnimationEnded by its string name, so renaming that method would leave input
    /// blocked.
    /// </summary>
    public void ItemSelected()
    {
        ignoreInput = true;
        Invoke("SelectionAnimationEnded", 0.9f);
    }

    private void SelectionAnimationEnded()
    {
        ignoreInput = false;
    }

    /// <summary>
    /// Subscribing in OnEnable and unsubscribing in OnDisable keeps InAppHandler's static events
    /// from calling this component while it is disabled or destroyed.
    /// </summary>
    void OnEnable()
    {
        InAppHandler.AdStatusRecieved += AdStatus;
        InAppHandler.CashPurchased += updateCash;
    }

    void OnDisable()
    {
        InAppHandler.AdStatusRecieved -= AdStatus;
        InAppHandler.CashPurchased -= updateCash;
    }

    void Update()
    {

    }

    public void reloadCash()
    {
        coinCurrency.text = string.Empty + PreferenceManager.getPlayerCoins();
        cashCurrency.text = string.Empty + PreferenceManager.getPlayerCash();
    }

    /// <summary>
    /// Only a true status changes anything, and it turns ads off; a false status never turns them
    /// back on.
    /// </summary>
    void AdStatus(bool status)
    {
        print("Ad Status = " + status);
        if (status == true)
        {
            PreferenceManager.AdsRemoved = true;
        }
    }

    void updateCash(int c)
    {
        print("Coins bought" + c);
        reloadCash();
    }

    void OnMoreGamePressed()
    {
    }

    /// <summary>
    /// Tutorials come first, in a fixed order: movement (level 1), then jump (level 2), then sneak
    /// (level 3). These start the level directly, without checking energy. Once all three are done,
    /// a first launch goes to level 1 through loadGameplayScene, which costs energy. Any other
    /// press opens the level list.
    /// </summary>
    public void OnPlayButtonPressed()
    {
        OnPlayPressed();
        hideTapDaqMainmenuAd();
        LeanTween.rotateY(door, -70, 1);
        if (PreferenceManager.getMovementtutorial() != 1)
        {
            Constants.Selected_Level = 1;
            StartCoroutine(loadLevelAfterDelay());
        }
        else if(PreferenceManager.getJumpTutorial()!=1){
            Constants.Selected_Level = 2;
            StartCoroutine(loadLevelAfterDelay());
        }
        else if(PreferenceManager.getSneakTutorial()!=1){
            Constants.Selected_Level = 3;
            StartCoroutine(loadLevelAfterDelay());
        }
        else if (PreferenceManager.isFirstLaunch())
        {
            PreferenceManager.setFirstLaunch();
            Constants.Selected_Level = 1;
            OnLevel1Pressed();
            if (!Constants.OnNextPressed)
            {
                GAManager.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu");
            }
            loadGameplayScene();   
        }
        else
        {
            TopBar.GetComponent<TopBarManipulator>().SetRestScreenBar();

            if (!Constants.OnNextPressed)
            {
                GAManager.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu");
            }
            currentView = View.LEVELS;
            PlayButton.SetActive(false);
            levels.refreshLevels();
            // Invoke finds animatemode by name; the mode object appears 0.25 seconds after the
            // level list starts moving in.
            Invoke("animatemode", 0.25f);
            
            LevelsMain.MoveToPostion(0);
            BackButton.MoveToPostion(0, false, .5f);
        }

        GAManager.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:MissionScreen");
        Constants.OnNextPressed = false;
    }

    void enterPlayer()
    {
        player.GetComponentInChildren<EnterExitDoor>().overrideMovement = false;


    }

    /// <summary>
    /// Energy is spent before the screen for the selected mode animates out. The scene load begins
    /// only in that tween's completion callback. Without enough energy, the energy panel opens
    /// instead.
    /// </summary>
    public void loadGameplayScene()
    {
        if (EnergyManager.HasEnoughEnergyToPlay())
        {

            EnergyManager.UseEnergy();
            mEnergyBar.updateBar(EnergyManager.EnergyValue);
            
            if (Constants.SelectedGameMode == Constants.GAME_MODE.SNEAK_MISSION)
            {
                LevelScreen.MoveToPostion(1, false, 0.0f, ()=> {

                    StartCoroutine(loadLevelAfterDelay());
                });
            }
            else if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
            {
                RiotLevelScreen.MoveToPostion(1, false, 0.0f, () =>
                {
                    StartCoroutine(loadLevelAfterDelay());
                });
            }
            else
            {
                LevelsMain.MoveToPostion(1, false, 0.0f, () =>
                {
                    StartCoroutine(loadLevelAfterDelay());
                });
            }
        }
        else
        {
            OnEnergyPressed();
        }
    }

    /// <summary>
    /// The fade runs over 5 seconds, but the scene switch comes after 2 seconds, so the load starts
    /// partway through the fade.
    /// </summary>
    IEnumerator loadLevelAfterDelay()
    {

        GAManager.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:MissionScreen:Mission" + Constants.Selected_Level);
        fadeOverlay.StartFade(new Color(0,0,0,1), 5.0f);
        yield return new WaitForSeconds(2);

        Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;

        if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
        {
            Application.LoadLevel("hintMode");
        }
        else
        {
            // The static Target is assigned before LoadingScene is requested; RIOT mode skips it
            // and loads hintMode directly.
            SwitchScreenScript.Target = "School escape";

            Application.LoadLevel("LoadingScene");
            
        }
    }

    /// <summary>
    /// Input stays blocked until the IAP panel finishes moving in. When the level list is not
    /// showing, the top bar switches to its secondary layout first.
    /// </summary>
    void OnAdCoinsPressed()
    {
        if (currentView != View.LEVELS)
        {
            TopBar.GetComponent<TopBarManipulator>().SetRestScreenBar();
        }

        SetIgnoreInput(true);
        Constants.IAPEventFlowString = "IAPScreen";
        GAManager.Instance.LogDesignEvent(Constants.IAPEventFlowString);

        isIAPView = true;
        IAPScreen.MoveToPostion(0, false, 0.0f, (() => { SetIgnoreInput(false); }));
    }

    void OnAdCashPressed()
    {
        SetIgnoreInput(true);
        Constants.IAPEventFlowString = "IAPScreen";
        GAManager.Instance.LogDesignEvent(Constants.IAPEventFlowString);
        isIAPView = true;
        // onGetCash is sent only after the panel arrives, so it acts on the fully shown IAP
        // screen.
        IAPScreen.MoveToPostion(0, false, 0.0f, () => { IAPScreen.SendMessage("onGetCash"); SetIgnoreInput(false); });
    }

    public void OnBackButtonPressed()
    {
		// The native ad is shown before the ignoreInput check, so it runs even when the rest of
		// the back action is blocked.
		showTapDaqMainmenuAd ();
        print(currentView);
 
        if (ignoreInput == true || Constants.isBackButtonDisabled)
        {
            return;
        }

        if (isIAPView == true)
        {
            // The IAP screen manager's return value decides whether the IAP view counts as still
            // open for the next back press.
            isIAPView = IAPScreen.GetComponent<IAPScreenManager>().onBACK();
            return;
        }


        if (isEnergyView == true)
        {
            isEnergyView = false;
            Energy.MoveToPostion(1);
            
            return;
        }
        if (currentView == View.START)
        {
            // Back from the start view leaves the app.
            Application.Quit();
        }
        else if (currentView == View.STORE)
        {
            BackButton.MoveToPostion(1);
			currentView = View.START;
			PlayButton.SetActive(true);
            LeanTween.rotateZ(StoreScreen, -180, 0.5f).setEase(LeanTweenType.easeOutBack);
            // Closing the store plays a one-second attack animation and slides the weapon lock
            // item off screen.
            StartCoroutine(attackCoroutine());

            LeanTween.moveLocalX(WeaponLockingItem, -1000, .25f);
        }
        else if (currentView == View.LEVELS)
        {

            TopBar.GetComponent<TopBarManipulator>().SetMenuScreenBar(true);
            LeanTween.rotateY(door, 0, 1);
            currentView = View.START;
            LevelsMain.MoveToPostion(1, false, 0, ()=> { });
            PlayButton.SetActive(true);
            BackButton.MoveToPostion(1);
        }
    }

    void OnEnergyPressed()
    {
		hideTapDaqMainmenuAd ();
        isEnergyView = true;
        // Counts 600-second blocks and adds one, truncating the division. For example, 1250
        // seconds gives 2 + 1 = 3, 0 gives 1, and exactly 600 gives 2.
        int t = (int)(EnergyManager.RemainingSeconds / 600f) + 1;
        energyTime.text = (t).ToString();
        // The panel's own text comes back whenever energy is below the cap.
        if (energyFillDefault == null) energyFillDefault = energyFillText.text;
        energyFillText.text = energyFillDefault;

        // The refill button shows only below MAX_ENERGY. At exactly MAX_ENERGY the text is also
        // replaced and the timer is blanked.
        energyFillButton.SetActive( (EnergyManager.EnergyValue < EnergyManager.MAX_ENERGY) );

        if (EnergyManager.EnergyValue == EnergyManager.MAX_ENERGY)
        {
            energyFillText.text = "YOUR ENERGY IS CURRENTLY FULL";
            energyTime.text = " ";
        }

        Energy.MoveToPostion(0);
    }

    /// <summary>
    /// Acts only when MoPub's shared state is READY. One energy unit is added right after the show
    /// call, without waiting for the ad to finish, and then the panel closes.
    /// </summary>
    void OnEnergyRefillPressed()
    {
        if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.READY)
        {
            AdManager.ShowMopub();
            EnergyManager.incEnergy();
            OnEnergyRefillCanceled();
            mEnergyBar.updateBar(EnergyManager.EnergyValue);
        }
    }

    void OnEnergyRefillCanceled ()
    {
        Energy.MoveToPostion(1);
        isEnergyView = false;
    }

    /// <summary>
    /// After the level-up panel leaves, the rate prompt appears at XP levels 2 and 5 unless the
    /// player has already answered. Input stays blocked until a RateUs button is pressed.
    /// </summary>
    void OnLevelUpContinuePressed()
    {
        SetIgnoreInput(false);
        LevelUp.MoveToPostion(1, false, 0.0f, () => { 
            if (!PreferenceManager.HasRatedUs)
            {
                if (PreferenceManager.getXP_LEVEL() == 2 || PreferenceManager.getXP_LEVEL() == 5)
                {
                    RateUs.MoveToPostion(0);
                    SetIgnoreInput(true);
                }
            }
        });
    }

    void ShowLevelUpScreen(int level)
    {
        SetIgnoreInput(true);
        levelUpScreenVal.text = level.ToString() ;
        LevelUp.MoveToPostion(0);
        Methods.playSound(levelUpSound);
    }


    /// <summary>
    /// Both YES and NO set HasRatedUs, so the prompt never comes back after either answer.
    /// </summary>
    void RateUsYES()
    {
        PreferenceManager.HasRatedUs = true;
        RateUs.MoveToPostion(1);
        SetIgnoreInput(false);
        Application.OpenURL("market://details?id=com.example.app");
    }

    void RateUsNO()
    {
        PreferenceManager.HasRatedUs = true;
        RateUs.MoveToPostion(1);
        SetIgnoreInput(false);
    }

    /// <summary>
    /// LATER leaves HasRatedUs unset, so the prompt can return at the next qualifying level-up.
    /// </summary>
    void RateUsLATER()
    {
        RateUs.MoveToPostion(1);
        SetIgnoreInput(false);
    }
    
    /// <summary>
    /// Holds the Attacking animator flag true for one second, then clears it and resets AttackVal
    /// to 0.
    /// </summary>
    IEnumerator attackCoroutine()
    {
        OnAttackStart();

        yield return new WaitForSeconds(1f);

        OnAttackEnd();
    }

    public void OnAttackStart()
    {
        isAttacking = true;

        UpdateAttackStateMachine();
    }

    public void OnAttackEnd()
    {
        isAttacking = false;

        UpdateAttackStateMachine();

        playerAnim.SetFloat("AttackVal", 0);
    }

    void UpdateAttackStateMachine()
    {
        Debug.Log("playerAnim.GetFloat('AttackVal'): " + playerAnim.GetFloat("AttackVal"));
        playerAnim.SetBool("Attacking", isAttacking);
    }

    public void animatemode()
    {
        ModeObj.SetActive(true);
    }

    public void OnLeaderboardPressed()
    {
		PlayServicesManager.ShowLeaderboard ();
    }
}
