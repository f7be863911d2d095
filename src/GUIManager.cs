/*
 * Drives every menu and in-game UI panel from the shared GameManager state. Most button handlers
 * only write a new MainStates value, and Update reads that value each frame to switch the matching
 * panel group on and the others off. Bought guns, the chosen gun, the control mode, unlocked
 * levels and the coin total are kept in PlayerPrefs, so the panels reflect what earlier sessions
 * saved. Audio is paused and restored by setting the volume of each entry in SoundManager's s1 and
 * m1 arrays. GameManager.Instance and SoundManager.Instance must already be set before these
 * handlers and Update run.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the latest GUIManager and returned by Instance, so scripts such as
    /// LevelManager reach Loading and MsgDeactive through it.
    /// </summary>
    static GUIManager instance;
 
    public GameObject bloody;
    public GameObject notpurchasedDelta;
    public GameObject notpurchasedModern;
    public GameObject notpurchasedVictor;
    public GameObject buyModern;
    public GameObject buyDelta;
    public GameObject buyVictor;
    public GameObject ModernSuccess;
    public GameObject DeltaSuccess;
    public GameObject VictorSuccess;
    public GameObject ModernFail;
    public GameObject DeltaFail;
    public GameObject VictorFail;
    public Text MissionCompleteCoins;
  
    public Text MissionFailed1Coins;
    public Text MissionFailed2Coins;
    public Text coins;
    public Text MainMenuCoins;
    public GameObject Zooming;
    public GameObject levelsObject;
    public GameObject TiltButton;
    public GameObject TouchButton;
 
    public GameObject quitObj;
   

    //Screens
    public GameObject missionCompleteObject;
    public GameObject missionFailedObject;
    public GameObject missionFailed2Object;
    public GameObject howToPlayObj;
    public GameObject OptionsObj;
    public GameObject MenuObj;
    public GameObject mainMenuObject;
    public GameObject gameHUDObj;
    public GameObject StoreObj;
    public GameObject pauseObj;
    public GameObject Missions;
   
    public GameObject WeaponsObj;
	public GameObject activeImage1;
	public GameObject activeImage2;
	public GameObject activeImage3;
	public GameObject activeImage4;
	float panelTime;
	/// <summary>
	/// Chooses which end screen LevelComplete and GameOver may open: 3 allows mission complete, and
	/// 1 and 2 pick the two failure screens. Any other value leaves the state unchanged, and only
	/// the coins are saved.
	/// </summary>
	public int what;
    public Text gameTimerTxt;
    public GameObject Loading;
  
    /// <summary>
    /// Lock overlays for levels 2 to 10. Start hides each one whose number is at most the saved
    /// LockLevel.
    /// </summary>
    public GameObject unLock2;
    public GameObject unLock3;
    public GameObject unLock4;
    public GameObject unLock5;
    public GameObject unLock6;
    public GameObject unLock7;
    public GameObject unLock8;
    public GameObject unLock9;
    public GameObject unLock10;
    /// <summary>
    /// Set true when the round is paused, ended, restarted or advanced, and set false in Start and
    /// OnResume.
    /// </summary>
    public bool overGame=false;
    public GameObject left;
    public GameObject right;
    public Text Targettxt;

    public static GUIManager Instance
    {
        get { return instance; }

    }
    // Use this for initialization
    void Awake()   
    {
        // timeScale is global and carries over between scene loads, so a pause left by an earlier
        // scene is cleared here before anything reads it.
        Time.timeScale = 1;
        instance = this;
        // Keeps the device screen from dimming while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
       
    }
    void Start()
    {
        overGame = false;
        bloody.SetActive(false);
        Zooming.SetActive(false);


        // LockLevel defaults to 1, so only level 1 is open. With LockLevel 4, the checks below
        // hide unLock2, unLock3 and unLock4 and leave 5 to 10 locked.
        if (PlayerPrefs.GetInt("LockLevel", 1)>= 2)
            Instance.unLock2.SetActive(false);

        if (PlayerPrefs.GetInt("LockLevel", 1) >= 3)
            Instance.unLock3.SetActive(false);

        if (PlayerPrefs.GetInt("LockLevel", 1) >= 4)
            Instance.unLock4.SetActive(false);

        if (PlayerPrefs.GetInt("LockLevel", 1) >= 5)
            Instance.unLock5.SetActive(false);

        if (PlayerPrefs.GetInt("LockLevel", 1) >= 6)
            Instance.unLock6.SetActive(false);

        if (PlayerPrefs.GetInt("LockLevel", 1) >= 7)
            Instance.unLock7.SetActive(false);

        if (PlayerPrefs.GetInt("LockLevel", 1) >= 8)
            Instance.unLock8.SetActive(false);

        if (PlayerPrefs.GetInt("LockLevel", 1) >= 9)
            Instance.unLock9.SetActive(false);

        if (PlayerPrefs.GetInt("LockLevel", 1) >= 10)
            Instance.unLock10.SetActive(false);

    }
    public void AdsCall()
    {
        // Also reached through the delayed Invoke in OnPause, so the method name string used there
        // must match this one.
        AdsManager.Instance.ShowUnityAdmobHeyzap();
    }
    public void NoAds()
    {
    }
    public void CoinPurchase()
    {
    }
    public void OnHowToPlay()
    {

        GameManager.Instance.mainstate = GameManager.MainStates.HOWTOPLAY;
        SoundManager.Instance.onButtonClick();
    }
    public void OnOptions()
    {
        // Controls defaults to 1. A value of 0 shows the tilt button, and any other value shows
        // the touch button, matching what OnTilt and OnTOuch store.
        if (PlayerPrefs.GetInt("Controls", 1) == 0)
        {
            TiltButton.SetActive(true);
            TouchButton.SetActive(false);
        }
        else
        {
            TiltButton.SetActive(false);
            TouchButton.SetActive(true);
        }
        // Writing the state is enough to change screens, because Update opens the options panel on
        // its next frame.
        GameManager.Instance.mainstate = GameManager.MainStates.OPTIONS;
        SoundManager.Instance.onButtonClick();

    }
    public void OnGameLevels()
    {
        GameManager.Instance.mainstate = GameManager.MainStates.MISSION;
    }
    public void MoreApps()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=RENSANOR+Games+Studio");
        SoundManager.Instance.onButtonClick();
    }
    public void share()
    {
        SocialNetworks.ShareURL("Jungle Deer Hunting 2016", "https://play.google.com/store/apps/details?id=com.tallatec.deershootingsniperassassin");
        SoundManager.Instance.onButtonClick();
    }
    public void FreeCoinsAds()
    {
    }
    void OnRight()
    {
        right.SetActive(true);
    }
    void OnLeft()
    {
        left.SetActive(true);
    }
    public void onShoot()
    {
        GunHanddle.instance.Shoot();
    }
    public void OnQuit()
    {
        Application.Quit();
      
    }
    public void OnQuitInGame()
    {
        // Saves the coin count before leaving, since loading the menu scene replaces this scene's
        // objects.
        PlayerPrefs.SetInt("Totalcoins", ScoreManager.Instance.totalCoins);
      
        // Loads the menu scene by name, so this string must match a scene in the build.
        Application.LoadLevel("main menui");
         Debug.Log("Quit Call");
       
    }
    public void OnRestart()
    {
        bloody.SetActive(false);
        Loading.SetActive(true);
        Time.timeScale = 1;
        // Reloads the scene that is currently loaded, by its build index.
        Application.LoadLevel(Application.loadedLevel);
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        mainMenuObject.SetActive(false);
        Missions.SetActive(false);
        SoundManager.Instance.onButtonClick();
       
        overGame = true;
        // Restores the volumes that OnPause set to zero: each s1 entry goes to 100 and each m1
        // entry to 0.3. OnResume and onNextLevel use the same values.
        for (int i = 0; i < SoundManager.Instance.s1.Length; i++)
        {
            SoundManager.Instance.s1[i].volume = 100;

        }
        for (int i = 0; i < SoundManager.Instance.m1.Length; i++)
        {
            SoundManager.Instance.m1[i].volume = 0.3f;

        }
    }
    public void onNextLevel()
    {
        Loading.SetActive(true);
        Time.timeScale = 1;
        // Build index 11 is treated as the last mission and returns to scene index 1 in MENU
        // state. Any other index loads the next one in GAME state, so from index 5 the call loads
        // index 6.
        if (Application.loadedLevel == 11)
        {
            Application.LoadLevel(1);
            Loading.SetActive(false);
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }
        else
        {
            Debug.Log("Mission" + Application.loadedLevel + 1);
            Application.LoadLevel(Application.loadedLevel + 1);
            GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        }
        bloody.SetActive(false);
        mainMenuObject.SetActive(false);
        Missions.SetActive(false);
        SoundManager.Instance.onButtonClick();

        overGame = true;
        for (int i = 0; i < SoundManager.Instance.s1.Length; i++)
        {
            SoundManager.Instance.s1[i].volume = 100;

        }
        for (int i = 0; i < SoundManager.Instance.m1.Length; i++)
        {
            SoundManager.Instance.m1[i].volume = 0.3f;

        }
    }
    public void OnResume()
    {
        // Update's GAME branch runs only while gameHUDObj is inactive. The PAUSE branch turned the
        // HUD off, so the HUD and the rest of the game layout come back on the next frame.
        overGame = false;
        Time.timeScale = 1;
        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        pauseObj.SetActive(false);
        Debug.Log("Sound Resume");
        for (int i = 0; i < SoundManager.Instance.s1.Length; i++)
        {
            SoundManager.Instance.s1[i].volume = 100;

        }
        for (int i = 0; i < SoundManager.Instance.m1.Length; i++)
        {
            SoundManager.Instance.m1[i].volume = 0.3f;

        }
    }
    public void OnPause()
    {
        // Pausing mutes audio and changes the state here. Time.timeScale is left as it is.
        overGame = true;
        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
        Debug.Log("Sound Pause");
       
        for (int i = 0; i < SoundManager.Instance.s1.Length; i++)
        {
            SoundManager.Instance.s1[i].volume = 0;

        }
        Debug.Log("Music Pause");
        for (int i = 0; i < SoundManager.Instance.m1.Length; i++)
        {
            SoundManager.Instance.m1[i].volume = 0;

        }
        // AdsCall is invoked by name 0.6 seconds after the pause starts.
        Invoke("AdsCall", 0.6f);
    }
    public void gameoverTimeScale()
    {
    }
    public void LevelComplete()

    {
        // Coins are saved before the screen check, so they persist even when what is not 3.
        PlayerPrefs.SetInt("Totalcoins", ScoreManager.Instance.totalCoins);
        Invoke("gameoverTimeScale", 1f);
        // Only a what of 3 switches to MISSIONCOMPLETE. Update then shows that panel, with the
        // coin total written here.
        if (what == 3)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MISSIONCOMPLETE;

            MissionCompleteCoins.text = ScoreManager.Instance.totalCoins.ToString();
            overGame = true;
        }

    }
    public void GameOver()
    {
        // A what of 1 goes to MISSIONFAILED and a what of 2 to MISSIONFAILED2. Each branch writes
        // the coin total into its own text and calls UpdateKills.
        PlayerPrefs.SetInt("Totalcoins", ScoreManager.Instance.totalCoins);
        if (what == 1)
        {
            overGame = true;
            GameManager.Instance.mainstate = GameManager.MainStates.MISSIONFAILED;
            MissionFailed1Coins.text = ScoreManager.Instance.totalCoins.ToString();
            ScoreManager.Instance.UpdateKills();
        }
        else if (what == 2)
        {
            overGame = true;
            GameManager.Instance.mainstate = GameManager.MainStates.MISSIONFAILED2;
            MissionFailed2Coins.text = ScoreManager.Instance.totalCoins.ToString();
            ScoreManager.Instance.UpdateKills();
        }
    }
    public void OnStore()
    {
        GameManager.Instance.mainstate = GameManager.MainStates.STORE;
        Debug.Log("Store");
        SoundManager.Instance.onButtonClick();

        // The store panel is switched on directly here, because Update has no STORE branch that
        // would open it.
        StoreObj.SetActive(true);
        howToPlayObj.SetActive(false);
        OptionsObj.SetActive(false);

        quitObj.SetActive(false);
        CrossMarket.Hide();
    }
    public void onWeaponsScreen()
    {
        GameManager.Instance.mainstate = GameManager.MainStates.WEAPONS;
        // A lock key of 1 means that gun was bought, so its buy button is hidden. The keys default
        // to 0, which leaves the buttons as they are.
        if (PlayerPrefs.GetInt("DeltaLock") == 1)
        {
            buyDelta.SetActive(false);
        }
        if (PlayerPrefs.GetInt("ModernLock") == 1)
        {
            buyModern.SetActive(false);
        }
        if (PlayerPrefs.GetInt("VictorLock") == 1)
        {
            buyVictor.SetActive(false);
        }
        // Re-applies the saved gun so the highlight images match it. This also saves the same
        // CurrentGun again and plays a click. CurrentGun defaults to 0, and values outside 0 to 3
        // leave the images unchanged.
        if (PlayerPrefs.GetInt("CurrentGun", 0) == 0)
            EquipGun1();
        else if (PlayerPrefs.GetInt("CurrentGun", 0) == 1)
            EquipGun2();
        else if (PlayerPrefs.GetInt("CurrentGun", 0) == 2)
            EquipGun3();
        else if (PlayerPrefs.GetInt("CurrentGun", 0) == 3)
            EquipGun4();
		Debug.Log ("weaponmain");
        SoundManager.Instance.onButtonClick();

        StoreObj.SetActive(false);
        WeaponsObj.SetActive(true);
        gameHUDObj.SetActive(false);
        mainMenuObject.SetActive(false);
        pauseObj.SetActive(false);
        missionCompleteObject.SetActive(false);
        missionFailedObject.SetActive(false);
        missionFailed2Object.SetActive(false);
        howToPlayObj.SetActive(false);
        OptionsObj.SetActive(false);
        MenuObj.SetActive(false);
        quitObj.SetActive(false);
        // Shows the current coin total on the weapons screen. The buy methods update the same text
        // after a purchase.
        MainMenuCoins.text = ScoreManager.Instance.totalCoins.ToString();
        CrossMarket.Hide();
    }
    public void OnTilt()
    {
        PlayerPrefs.SetInt("Controls", 0);
        // Writes the tilt choice to disk right away.
        PlayerPrefs.Save();
        TiltButton.SetActive(true);
        TouchButton.SetActive(false);
    }
    public void OnTOuch()
    {
        PlayerPrefs.SetInt("Controls", 1);
        TiltButton.SetActive(false);
        TouchButton.SetActive(true);

    }
    /// <summary>
    /// Each EquipGun method stores its index, 0 to 3, in CurrentGun. It hides the activeImage of
    /// the chosen slot and shows the other three, so exactly one slot differs from the rest.
    /// </summary>
    public void EquipGun1()
    {
        
        SoundManager.Instance.onButtonClick();
		PlayerPrefs.SetInt ("CurrentGun", 0);
        activeImage1.SetActive(false);
        activeImage2.SetActive(true);
        activeImage3.SetActive(true);
        activeImage4.SetActive(true);
    }
    public void EquipGun2()
    {
        
        SoundManager.Instance.onButtonClick();
		PlayerPrefs.SetInt("CurrentGun",1);
        activeImage1.SetActive(true);
        activeImage2.SetActive(false);
        activeImage3.SetActive(true);
        activeImage4.SetActive(true);
    }
    public void EquipGun3()
    {
        
        SoundManager.Instance.onButtonClick();
        PlayerPrefs.SetInt("CurrentGun",2);
        activeImage1.SetActive(true);
        activeImage2.SetActive(true);
        activeImage3.SetActive(false);
        activeImage4.SetActive(true);
    }
    public void EquipGun4()
    {
        
        SoundManager.Instance.onButtonClick();
        PlayerPrefs.SetInt("CurrentGun", 3);
        activeImage1.SetActive(true);
        activeImage2.SetActive(true);
        activeImage3.SetActive(true);
        activeImage4.SetActive(false);
    }
    public void BuyModern()
    {
        SoundManager.Instance.onButtonClick();
        // Prices are 5000 for Modern, 10000 for Delta and 15000 for Victor. With 12000 coins,
        // BuyDelta succeeds and leaves 2000, while BuyVictor fails and changes nothing.
        if (ScoreManager.Instance.totalCoins >= 5000)
        {
            
            // The lock key is written first. onWeaponsScreen reads it to keep the buy button
            // hidden on later visits.
            PlayerPrefs.SetInt("ModernLock", 1);
            ScoreManager.Instance.totalCoins -= 5000;
            PlayerPrefs.SetInt("Totalcoins", ScoreManager.Instance.totalCoins);
            MainMenuCoins.text = ScoreManager.Instance.totalCoins.ToString();
            buyModern.SetActive(false);
            ModernSuccess.SetActive(true);
            // A successful buy also equips the gun: Modern as index 1, Delta as 2 and Victor as 3.
            EquipGun2();
            // MsgDeactive hides every result message 1.3 seconds later, whichever buy started it.
            Invoke("MsgDeactive", 1.3f);
        }
        else
        {
            ModernFail.SetActive(true);
            Invoke("MsgDeactive", 1.3f);
            return;
        }
    }
    public void BuyDelta()
    {
        SoundManager.Instance.onButtonClick();
        if (ScoreManager.Instance.totalCoins >= 10000)
        {
            
            PlayerPrefs.SetInt("DeltaLock", 1);
            ScoreManager.Instance.totalCoins -= 10000;
            PlayerPrefs.SetInt("Totalcoins", ScoreManager.Instance.totalCoins);
            MainMenuCoins.text = ScoreManager.Instance.totalCoins.ToString();
            buyDelta.SetActive(false);
            DeltaSuccess.SetActive(true);
            Invoke("MsgDeactive", 1.3f);
            EquipGun3();
        }
        else
        {
            DeltaFail.SetActive(true);
            Invoke("MsgDeactive", 1.3f);
        }
    }
    public void BuyVictor()
    {
        SoundManager.Instance.onButtonClick();
        if (ScoreManager.Instance.totalCoins >= 15000)
        {
            
            PlayerPrefs.SetInt("VictorLock", 1);
            ScoreManager.Instance.totalCoins -= 15000;
            PlayerPrefs.SetInt("Totalcoins", ScoreManager.Instance.totalCoins);
            MainMenuCoins.text = ScoreManager.Instance.totalCoins.ToString();
            buyVictor.SetActive(false);
            VictorSuccess.SetActive(true);
            EquipGun4();
            Invoke("MsgDeactive", 1.3f);
        }
        else
        {
            VictorFail.SetActive(true);
            Invoke("MsgDeactive", 1.3f);
        }
    }
    public void StartLevel()
    {
        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
    }
    public void BackTOMenu()
    {
        // Loads scene index 1, the same scene onNextLevel returns to after the last mission.
        Application.LoadLevel(1);
        GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        SoundManager.Instance.onButtonClick();
        StoreObj.SetActive(false);
        missionFailedObject.SetActive(false);
        missionFailed2Object.SetActive(false);
        missionCompleteObject.SetActive(false);
        WeaponsObj.SetActive(false);
        Missions.SetActive(false);
        // Here both s1 and m1 entries are set to 100, whereas the resume paths set m1 entries to
        // 0.3.
        for (int i = 0; i < SoundManager.Instance.s1.Length; i++)
        {
            SoundManager.Instance.s1[i].volume = 100;

        }
        for (int i = 0; i < SoundManager.Instance.m1.Length; i++)
        {
            SoundManager.Instance.m1[i].volume = 100;

        }
        bloody.SetActive(false);
        AdsManager.Instance.ShowUnityAdmobHeyzap();
    }
    public void MsgDeactive()
    {
        // Clears the loading panel as well as all purchase messages, which lets
        // LevelManager.DisableLoading use it to hide loading.
        Loading.SetActive(false);
        notpurchasedModern.SetActive(false);
        notpurchasedDelta.SetActive(false);
        notpurchasedVictor.SetActive(false);
        ModernFail.SetActive(false);
        DeltaFail.SetActive(false);
        VictorFail.SetActive(false);
        ModernSuccess.SetActive(false);
        DeltaSuccess.SetActive(false);
        VictorSuccess.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        

        
         // Refreshes the HUD coin text every frame during play.
         if (GameManager.Instance.mainstate == GameManager.MainStates.GAME)
        {
            CrossMarket.Hide();
            coins.text = ScoreManager.Instance.totalCoins.ToString();
        }
        
         // Only the first matching Escape branch runs in a frame. WEAPONS matches this first
         // branch, so Escape there calls BackTOMenu. MENU and QUIT swap with each other, GAME
         // pauses, the end screens leave through OnQuitInGame, and the other menu screens return
         // to MENU.
         if (Input.GetKeyDown(KeyCode.Escape) && (GameManager.Instance.mainstate == GameManager.MainStates.STORE || GameManager.Instance.mainstate == GameManager.MainStates.WEAPONS ||
GameManager.Instance.mainstate == GameManager.MainStates.RECORD))
            BackTOMenu();
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.MENU)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.QUIT;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.QUIT)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.GAME)
        {
            // OnPause sets the same state again, then mutes audio and schedules the ad.
            GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
            OnPause();
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.WEAPONS)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.HOWTOPLAY)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.MISSION)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && (GameManager.Instance.mainstate == GameManager.MainStates.MISSIONCOMPLETE ||
GameManager.Instance.mainstate == GameManager.MainStates.MISSIONFAILED ||
GameManager.Instance.mainstate == GameManager.MainStates.MISSIONFAILED2))
            OnQuitInGame();
               
         
        // Each branch below runs only while its main panel is still inactive, so the panel toggles
        // happen once, on the frame a state is entered. The PAUSE branch has no such check and
        // runs every frame while paused.
        if (GameManager.Instance.mainstate == GameManager.MainStates.GAME && !gameHUDObj.activeSelf)
        {
            Time.timeScale = 1;
            gameHUDObj.SetActive(true);
            MenuObj.SetActive(false);
            levelsObject.SetActive(false);
            MenuObj.SetActive(false);
            mainMenuObject.SetActive(false);
            missionFailedObject.SetActive(false);
            missionFailed2Object.SetActive(false);
            missionCompleteObject.SetActive(false);
            WeaponsObj.SetActive(false);
            pauseObj.SetActive(false);
            howToPlayObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
       }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.MENU && !MenuObj.activeSelf)
        {
            Debug.Log("Menu");
            StoreObj.SetActive(false);
            mainMenuObject.SetActive(true);
            missionFailedObject.SetActive(false);
            missionFailed2Object.SetActive(false);
            missionCompleteObject.SetActive(false);
            Missions.SetActive(false);
            gameHUDObj.SetActive(false);
            MenuObj.SetActive(true);
            levelsObject.SetActive(false);
            pauseObj.SetActive(false);
            levelsObject.SetActive(false);
            howToPlayObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
       }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.PAUSE)
        {
            gameHUDObj.SetActive(false);
            Missions.SetActive(false);
            missionFailedObject.SetActive(false);
            missionFailedObject.SetActive(false);
            missionCompleteObject.SetActive(false);
            pauseObj.SetActive(true);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.MISSIONFAILED && !missionFailedObject.activeSelf)
        {
            // The end screens keep the Missions object on next to their own panel and hide the HUD
            // and the bloody overlay.
            Missions.SetActive(true);
            missionFailedObject.SetActive(true);
            missionFailed2Object.SetActive(false);
            missionCompleteObject.SetActive(false);
            gameHUDObj.SetActive(false);
            mainMenuObject.SetActive(false);
            MenuObj.SetActive(false);
            pauseObj.SetActive(false);
            howToPlayObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
            bloody.SetActive(false);

        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.MISSIONFAILED2 && !missionFailed2Object.activeSelf)
        {
            Missions.SetActive(true);
            missionFailed2Object.SetActive(true);
            missionFailedObject.SetActive(false);
            missionCompleteObject.SetActive(false);
            gameHUDObj.SetActive(false);
            mainMenuObject.SetActive(false);
            MenuObj.SetActive(false);
            pauseObj.SetActive(false);
            howToPlayObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
            bloody.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.MISSIONCOMPLETE && !missionCompleteObject.activeSelf)
        {
            Missions.SetActive(true);
            missionFailedObject.SetActive(false);
            missionFailed2Object.SetActive(false);
            gameHUDObj.SetActive(false);
            mainMenuObject.SetActive(false);
            MenuObj.SetActive(false);
            pauseObj.SetActive(false);
            levelsObject.SetActive(false);
            missionCompleteObject.SetActive(true);
            howToPlayObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
            bloody.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.MISSION && !levelsObject.activeSelf)
        {
            // MISSION shows the level select panel. Start has already set the lock overlays on it.
            levelsObject.SetActive(true);
            StoreObj.SetActive(false);
            Missions.SetActive(false);
            missionFailedObject.SetActive(false);
            missionFailed2Object.SetActive(false);
            missionCompleteObject.SetActive(false);
            mainMenuObject.SetActive(false);
            gameHUDObj.SetActive(false);
            
            MenuObj.SetActive(false);
            pauseObj.SetActive(false);
            howToPlayObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
            bloody.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.HOWTOPLAY && !howToPlayObj.activeSelf)
        {
            StoreObj.SetActive(false);
            missionFailedObject.SetActive(false);
            missionFailed2Object.SetActive(false);
            missionCompleteObject.SetActive(false);
            // How-to-play and options keep mainMenuObject on beneath their own panel while MenuObj
            // is hidden.
            mainMenuObject.SetActive(true);
            gameHUDObj.SetActive(false);
            MenuObj.SetActive(false);
            levelsObject.SetActive(false);
            pauseObj.SetActive(false);
            howToPlayObj.SetActive(true);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
            bloody.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS && !OptionsObj.activeSelf)
        {
            StoreObj.SetActive(false);
            mainMenuObject.SetActive(true);
            missionFailedObject.SetActive(false);
            missionFailed2Object.SetActive(false);
            missionCompleteObject.SetActive(false);
            gameHUDObj.SetActive(false);
            MenuObj.SetActive(false);
            levelsObject.SetActive(false);
            pauseObj.SetActive(false);
            howToPlayObj.SetActive(false);
            OptionsObj.SetActive(true);
            quitObj.SetActive(false);
            bloody.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.QUIT && !quitObj.activeSelf)
        {
            // QUIT shows only the quit panel. Pressing Escape again returns to MENU through the
            // input chain above.
            StoreObj.SetActive(false);
            missionFailedObject.SetActive(false);
            missionFailed2Object.SetActive(false);
            missionCompleteObject.SetActive(false);
            mainMenuObject.SetActive(false);
            gameHUDObj.SetActive(false);
            MenuObj.SetActive(false);
            levelsObject.SetActive(false);
            pauseObj.SetActive(false);
            howToPlayObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(true);
            bloody.SetActive(false);
        }
    }
}
