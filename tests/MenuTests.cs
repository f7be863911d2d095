/*
 * Drives the menu screens from the splash scene, or from myScene when a case should start straight
 * in play, through clicks, key presses and waits. It then checks the game state, which GUI objects
 * are active, and what ends up in PlayerPrefs or the log. A test that needs saved progress writes
 * key=value lines to the prefs file before Start hands that file to the engine. Menu tests first
 * wait past the three-second splash. Any return to the main menu scene needs another 3.1 second
 * wait before MENU comes back.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static GameManager.MainStates;

// The menus, the store and the way into and out of a mission.
public class MenuTests : GameTest
{
    [Fact]
    public void SplashShowsTheMenuAfterThreeSecondsAndMySceneGoesStraightToTheGame()
    {
        // 2.9 seconds is just short of the three-second splash, so the state must still be START,
        // and 0.2 seconds more takes it past.
        Start("splash", "wait 2.9");
        Assert.Equal(START, State);
        Do("wait 0.2");
        Assert.Equal(MENU, State);
        Assert.True(Gui.MenuObj.activeSelf && Gui.mainMenuObject.activeSelf);

        // A second Start in the same test begins again with the same prefs file, and myScene
        // reaches GAME within 0.1 seconds.
        Start("myScene", "wait 0.1");
        Assert.Equal(GAME, State);
        Assert.True(Gui.gameHUDObj.activeSelf);
    }

    [Fact]
    public void SavedProgressUnlocksMissionsUpToLockLevelAndKeepsTheCoins()
    {
        // The unLock objects cover locked missions: with LockLevel 4, missions 2 to 4 lose their
        // cover while 5 and 10 keep it.
        File.WriteAllText(prefs, "LockLevel=4\nTotalcoins=12000\n");
        Start("splash", "wait 3.1", "click onWeaponsScreen");
        Assert.False(Gui.unLock2.activeSelf || Gui.unLock3.activeSelf || Gui.unLock4.activeSelf);
        Assert.True(Gui.unLock5.activeSelf && Gui.unLock10.activeSelf);
        Assert.Equal("12000", Gui.MainMenuCoins.text);
    }

    [Fact]
    public void EscapeBacksOutOfEachMenuScreen()
    {
        // Each screen is left with escape before the next is opened, so every click is made from
        // the menu.
        Start("splash", "wait 3.1", "click OnHowToPlay");
        Assert.Equal(HOWTOPLAY, State);
        Assert.True(Gui.howToPlayObj.activeSelf);
        Do("key escape", "click OnOptions");
        Assert.Equal(OPTIONS, State);
        Assert.True(Gui.OptionsObj.activeSelf && !Gui.howToPlayObj.activeSelf);
        Do("key escape", "click OnGameLevels");
        Assert.Equal(MISSION, State);
        Assert.True(Gui.levelsObject.activeSelf);
        Do("key escape");
        Assert.Equal(MENU, State);
        Assert.True(Gui.MenuObj.activeSelf && !Gui.levelsObject.activeSelf);

        // Escape on the menu itself opens the quit dialog, and a second escape closes it again.
        Do("key escape");
        Assert.Equal(QUIT, State);
        Assert.True(Gui.quitObj.activeSelf);
        Do("key escape");
        Assert.Equal(MENU, State);
        Assert.False(Gui.quitObj.activeSelf);

        // The store and the weapons screen go back through the main menu scene, past the splash.
        Do("click OnStore");
        Assert.Equal(STORE, State);
        Assert.True(Gui.StoreObj.activeSelf);
        Do("key escape");
        // Backing out of the store reloads the main menu scene in START, so the splash delay has
        // to pass again.
        Assert.Equal("main menui", Application.loadedLevelName);
        Assert.Equal(START, State);
        Assert.False(Gui.StoreObj.activeSelf);
        // The weapons screen goes back the same way, hence the second 3.1 second wait before MENU.
        Do("wait 3.1", "click onWeaponsScreen", "key escape", "wait 3.1");
        Assert.Equal(MENU, State);
        Assert.False(Gui.WeaponsObj.activeSelf);
    }

    [Fact]
    public void ControlsChoiceIsSavedAndShown()
    {
        Start("splash", "wait 3.1", "click OnOptions");
        // With no saved Controls key, the touch button is the one shown.
        Assert.True(Gui.TouchButton.activeSelf && !Gui.TiltButton.activeSelf);
        Do("click OnTilt");
        // The file is read right after the click, so choosing tilt writes Controls=0 to disk
        // without a separate save.
        Assert.Contains("Controls=0", File.ReadAllText(prefs));

        // The new start reads that file back, so the tilt button now shows; choosing touch then
        // stores 1.
        Start("splash", "wait 3.1", "click OnOptions");
        Assert.True(Gui.TiltButton.activeSelf && !Gui.TouchButton.activeSelf);
        Do("click OnTOuch");
        Assert.Equal(1, PlayerPrefs.GetInt("Controls"));
        Assert.True(Gui.TouchButton.activeSelf && !Gui.TiltButton.activeSelf);
    }

    [Fact]
    public void WeaponsScreenShowsBoughtAndEquippedGuns()
    {
        // DeltaLock=1 counts the Delta as bought, so only its buy button hides. CurrentGun=2 hides
        // activeImage3, since each equip button stores its number minus one.
        File.WriteAllText(prefs, "DeltaLock=1\nCurrentGun=2\n");
        Start("splash", "wait 3.1", "click onWeaponsScreen");
        Assert.Equal(WEAPONS, State);
        Assert.False(Gui.buyDelta.activeSelf);
        Assert.True(Gui.buyModern.activeSelf && Gui.buyVictor.activeSelf);
        Assert.False(Gui.activeImage3.activeSelf);
        Assert.True(Gui.activeImage1.activeSelf && Gui.activeImage2.activeSelf && Gui.activeImage4.activeSelf);

        // EquipGun1 stores 0 and hides activeImage1, while activeImage3 shows again; EquipGun4
        // then stores 3.
        Do("click EquipGun1");
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentGun"));
        Assert.False(Gui.activeImage1.activeSelf);
        Assert.True(Gui.activeImage3.activeSelf);
        Do("click EquipGun4");
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentGun"));
        Assert.False(Gui.activeImage4.activeSelf);
    }

    [Fact]
    public void BuyingAGunCostsCoinsAndTooFewShowsTheFailMessageUntilItHides()
    {
        // 12000 coins fall short of the Victor's 15000, so that purchase only shows VictorFail and
        // changes neither the coins nor the lock.
        File.WriteAllText(prefs, "Totalcoins=12000\n");
        Start("splash", "wait 3.1", "click onWeaponsScreen", "click BuyVictor");
        Assert.True(Gui.VictorFail.activeSelf);
        Assert.Equal(12000, ScoreManager.Instance.totalCoins);
        Assert.Equal(0, PlayerPrefs.GetInt("VictorLock"));
        // The Delta's 10000 fits: 12000 - 10000 leaves 2000, the lock is set and the Delta, gun
        // index 2, is equipped at once.
        Do("click BuyDelta");
        Assert.Equal("2000", Gui.MainMenuCoins.text);
        Assert.Equal(1, PlayerPrefs.GetInt("DeltaLock"));
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentGun"));
        Assert.True(Gui.DeltaSuccess.activeSelf && !Gui.buyDelta.activeSelf);
        Do("wait 1.4");
        Assert.False(Gui.VictorFail.activeSelf || Gui.DeltaSuccess.activeSelf);
    }

    [Theory]
    [InlineData("BuyModern", 5000, "ModernLock")]
    [InlineData("BuyDelta", 10000, "DeltaLock")]
    [InlineData("BuyVictor", 15000, "VictorLock")]
    public void AGunNeedsItsWholePrice(string buy, int price, string lockKey)
    {
        // One coin short of each price must fail; after one coin is added, the same button buys
        // the gun and leaves exactly 0 coins saved.
        File.WriteAllText(prefs, "Totalcoins=" + (price - 1) + "\n");
        Start("splash", "wait 3.1", "click onWeaponsScreen", "click " + buy);
        Assert.Equal(0, PlayerPrefs.GetInt(lockKey));
        Assert.Equal(price - 1, ScoreManager.Instance.totalCoins);
        ScoreManager.Instance.addcoins(1);
        Do("click " + buy);
        Assert.Equal(1, PlayerPrefs.GetInt(lockKey));
        Assert.Equal(0, PlayerPrefs.GetInt("Totalcoins"));
    }

    [Fact]
    public void MoreAppsOpensTheStoreShareSharesAndQuitSaves()
    {
        // The store link and the share call are checked only by the text they write to the log.
        Start("splash", "wait 3.1", "click MoreApps", "click share");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer", log.ToString());
        Assert.Contains("Share: ", log.ToString());
        Do("click OnTilt");
        // Deleting the file after tilt is chosen means the Controls=0 found afterwards can only
        // have been written by the quit.
        File.Delete(prefs);
        Do("click OnQuit");
        Assert.True(Engine.Quitting);
        Assert.Contains("Controls=0", File.ReadAllText(prefs));
    }

    [Fact]
    public void StartingAMissionShowsTheHudTargetsAndTheTimerCountingDown()
    {
        // Entering Mission3 shows the HUD with the loading screen over it, and the loading screen
        // is gone one second later.
        Start("splash", "wait 3.1", "click Level3");
        Assert.Equal("Mission3", Application.loadedLevelName);
        Assert.Equal(GAME, State);
        Assert.True(Gui.gameHUDObj.activeSelf && Gui.Loading.activeSelf && !Gui.MenuObj.activeSelf);
        Do("wait 1");
        Assert.False(Gui.Loading.activeSelf);
        // Mission3 sets two targets; the timer reads 99 one second in and 97 two seconds later, so
        // it drops one per second.
        Assert.Equal("2", Gui.Targettxt.text);
        Assert.Equal("99", Gui.gameTimerTxt.text);
        Do("wait 2");
        Assert.Equal("97", Gui.gameTimerTxt.text);
    }

    [Fact]
    public void PauseSilencesTheGameAndShowsAnAdAndResumeBringsItBack()
    {
        // Pausing sets the first sound and music sources to volume 0, and resuming restores them
        // to 1 and 0.3.
        Start("myScene", "wait 0.1", "click OnPause");
        Assert.Equal(PAUSE, State);
        Assert.True(Gui.pauseObj.activeSelf && !Gui.gameHUDObj.activeSelf);
        Assert.Equal(0, SoundManager.Instance.s1[0].volume);
        Assert.Equal(0, SoundManager.Instance.m1[0].volume);
        // The ad follows the pause after a delay, so 0.7 seconds pass before the log is checked.
        Do("wait 0.7");
        Assert.Contains("Ad shown", log.ToString());
        Do("click OnResume");
        Assert.Equal(GAME, State);
        Assert.True(Gui.gameHUDObj.activeSelf && !Gui.pauseObj.activeSelf);
        Assert.Equal(1, SoundManager.Instance.s1[0].volume);
        Assert.Equal(0.3f, SoundManager.Instance.m1[0].volume);
        // Escape during play pauses the game rather than leaving the mission.
        Do("key escape");
        Assert.Equal(PAUSE, State);
    }

    [Fact]
    public void LeavingAMissionGoesBackToTheMenuAndQuitInGameKeepsTheCoins()
    {
        // BackTOMenu shows an ad and reloads the main menu in START, so 3.1 seconds pass before
        // MENU.
        Start("splash", "wait 3.1", "click Level1", "click BackTOMenu");
        Assert.Equal("main menui", Application.loadedLevelName);
        Assert.Contains("Ad shown", log.ToString());
        Do("wait 3.1");
        Assert.Equal(MENU, State);
        Assert.True(Gui.MenuObj.activeSelf && !Gui.gameHUDObj.activeSelf);

        Do("click Level1");
        // Coins added during the mission are saved by quitting from the game: 0 + 300 gives
        // Totalcoins 300.
        ScoreManager.Instance.addcoins(300);
        Do("click OnQuitInGame");
        Assert.Equal("main menui", Application.loadedLevelName);
        Assert.Equal(300, PlayerPrefs.GetInt("Totalcoins"));
    }

    [Fact]
    public void RestartReloadsTheMissionAndNextGoesOnUntilMission10EndsInTheMenu()
    {
        // Three seconds give the deer time to move, so Deer1 back at x = -20 after the restart
        // shows the mission was reloaded.
        Start("splash", "wait 3.1", "click Level2", "wait 3", "click OnRestart");
        Assert.Equal("Mission2", Application.loadedLevelName);
        Assert.Equal(GAME, State);
        Assert.Equal(-20, GameObject.Find("Deer1").transform.position.x);
        Do("click onNextLevel");
        Assert.Equal("Mission3", Application.loadedLevelName);
        // Mission10 has no next mission, so onNextLevel there loads the main menu.
        Do("click Level10", "click onNextLevel");
        Assert.Equal("main menui", Application.loadedLevelName);
        Do("wait 3.1");
        Assert.Equal(MENU, State);
    }
}
