/*
 * Plays missions in myScene, or from the splash when completion and unlocking matter, steering
 * shots with aim commands at deer or their Head children and timing them with waits. A deer's
 * behaviour is read from the DeerState integer on its Animator and from its position against named
 * patrol and attack points. After kills the tests check coins, target counts and LockLevel. They
 * also check how a mission ends after the last target, an attack or the timer running out.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static GameManager.MainStates;

// The deer, the shots and the ends of a mission.
public class MissionTests : GameTest
{
    static Vector3 Position(string name) => GameObject.Find(name).transform.position;

    /// <summary>
    /// A deer counts as at a point when it is within 1.5 units of it in all three axes together.
    /// </summary>
    static bool Near(string name, string point) =>
        (Position(name) - Position(point)).magnitude <= 1.5f;

    [Fact]
    public void DeerPatrolsABCDPausingAtAAndC()
    {
        // In total elapsed time: at 1.2 s it is in state 0 at a, at 6.2 s in state 1 away from a,
        // at 10.2 s in state 0 at c, at 15.4 s in state 1, and at 18.9 s in state 0 back at a.
        Start("myScene", "wait 1.2");
        Assert.Equal(0, DeerState("Deer1"));
        Assert.True(Near("Deer1", "Deer1 a"));
        Do("wait 5");
        Assert.Equal(1, DeerState("Deer1"));
        Assert.False(Near("Deer1", "Deer1 a"));
        Do("wait 4");
        Assert.Equal(0, DeerState("Deer1"));
        Assert.True(Near("Deer1", "Deer1 c"));
        Do("wait 5.2");
        Assert.Equal(1, DeerState("Deer1"));
        Do("wait 3.5");
        Assert.Equal(0, DeerState("Deer1"));
        Assert.True(Near("Deer1", "Deer1 a"));
    }

    [Fact]
    public void ADeerWalkingStraightThroughAPausePointPausesThereOnce()
    {
        Start("myScene");
        // Deer1 b is moved before any frame runs; at 6.2 s the deer must still have moved on from
        // a, not paused a second time.
        GameObject.Find("Deer1 b").transform.position = new Vector3(10, 0, 36);
        Do("wait 1.2");
        Assert.Equal(0, DeerState("Deer1"));
        Do("wait 5");
        Assert.Equal(1, DeerState("Deer1"));
        Assert.False(Near("Deer1", "Deer1 a"));
    }

    [Fact]
    public void ABodyShotMakesTheWildDeerFleeThenWalkAndTwoKillIt()
    {
        // A shot aimed at the Targets object leaves both deer at full health.
        Start("myScene", "wait 2", "aim Targets", "click onShoot");
        Assert.Equal(100, Deer("Deer1").health);
        Assert.Equal(100, Deer("Deer2").health);

        // The first body shot takes 100 to 50, sets state 2 and pays nothing; within 5 seconds the
        // deer is past x = -50.
        Do("aim Deer1", "click onShoot");
        Assert.Equal(50, Deer("Deer1").health);
        Assert.Equal(2, DeerState("Deer1"));
        Assert.Equal(0, ScoreManager.Instance.totalCoins);
        Do("wait 5");
        Assert.True(Position("Deer1").x < -50);
        // About ten seconds after the shot, the deer is walking again in state 1.
        Do("wait 5.1");
        Assert.Equal(1, DeerState("Deer1"));
        Assert.True(Deer("Deer1").iswalking);

        // The second body shot kills: state 4, blood shown, targets down from 2 to 1 and 250
        // coins; the object is gone 5.1 seconds later.
        Do("aim Deer1", "click onShoot");
        Assert.Equal(4, DeerState("Deer1"));
        Assert.True(Deer("Deer1").blood.activeSelf);
        Assert.Equal("1", Gui.Targettxt.text);
        Assert.Equal(250, ScoreManager.Instance.totalCoins);
        Do("wait 5.1");
        Assert.Null(GameObject.Find("Deer1"));
    }

    [Fact]
    public void AHeadShotKillsAtOnceForMoreCoinsAndADeadDeerCountsOnce()
    {
        // A head shot kills at full health for 500 coins, twice a body kill, and further shots at
        // the dead deer change neither Target nor its label.
        Start("myScene", "wait 2", "aim Deer1/Head", "click onShoot");
        Assert.Equal(4, DeerState("Deer1"));
        Assert.Equal(500, ScoreManager.Instance.totalCoins);
        Assert.Equal(1, Targets.Instance.Target);
        Do("aim Deer1", "click onShoot", "aim Deer1/Head", "click onShoot");
        Assert.Equal(1, Targets.Instance.Target);
        Assert.Equal("1", Gui.Targettxt.text);
    }

    /// <summary>
    /// From the splash it waits past the menu, enters the level, waits two seconds, then
    /// head-shoots each deer, for 2 × 500 = 1000 coins.
    /// </summary>
    static void KillBoth(string level)
    {
        Do("wait 3.1", "click " + level, "wait 2", "aim Deer1/Head", "click onShoot", "aim Deer2/Head", "click onShoot");
    }

    [Fact]
    public void TheLastTargetDownCompletesTheMissionAndUnlocksTheNext()
    {
        Start("splash");
        KillBoth("Level1");
        // The complete screen follows the last kill within 3.1 seconds, and finishing Mission1
        // sets LockLevel to 2.
        Assert.Equal("0", Gui.Targettxt.text);
        Do("wait 3.1");
        Assert.Equal(MISSIONCOMPLETE, State);
        Assert.True(Gui.missionCompleteObject.activeSelf && !Gui.gameHUDObj.activeSelf);
        Assert.Equal("1000", Gui.MissionCompleteCoins.text);
        Assert.Equal(2, PlayerPrefs.GetInt("LockLevel"));
        Assert.False(Gui.unLock2.activeSelf);
        Do("wait 1");
        Assert.Contains("Ad shown", log.ToString());

        // The start saves PlayerPrefs when its input ends, as a phone does when the game closes.
        PlayerPrefs.Save();
        // The new start reads the saved file: mission 2 is open, mission 3 still locked, and the
        // 1000 coins are kept.
        Start("splash", "wait 0.1");
        Assert.False(Gui.unLock2.activeSelf);
        Assert.True(Gui.unLock3.activeSelf);
        Assert.Equal(1000, ScoreManager.Instance.totalCoins);
    }

    [Theory]
    [InlineData("Level9", 10)]
    [InlineData("Level10", 1)]
    public void CompletingAMissionStoresItsSceneIndexAsLockLevelUpToMission9(string level, int lockLevel)
    {
        // Mission9 stores 10, which opens the last mission; Mission10 stores nothing, so the read
        // falls back to its default of 1 and unLock10 stays shown.
        Start("splash");
        KillBoth(level);
        Do("wait 3.1");
        Assert.Equal(MISSIONCOMPLETE, State);
        Assert.Equal(lockLevel, PlayerPrefs.GetInt("LockLevel", 1));
        Assert.Equal(lockLevel < 10, Gui.unLock10.activeSelf);
    }

    [Fact]
    public void AShotAttackDeerRunsAtThePlayerAndTheMissionFails()
    {
        // Deer2 is shot in the body 8 seconds in, and 1.2 seconds later it is in state 5 and
        // within 5 units of Deer2 k.
        Start("myScene", "wait 8", "aim Deer2", "click onShoot", "wait 1.2");
        Assert.Equal(5, DeerState("Deer2"));
        Assert.True((Position("Deer2") - Position("Deer2 k")).magnitude < 5);
        Assert.False(Gui.bloody.activeSelf);
        // A second later the blood overlay shows and the player faces negative z; two more seconds
        // bring the second failure screen with 0 coins.
        Do("wait 1");
        Assert.True(Gui.bloody.activeSelf);
        Assert.True(GameObject.FindGameObjectWithTag("Player").transform.forward.z < 0);
        Do("wait 2");
        Assert.Equal(MISSIONFAILED2, State);
        Assert.True(Gui.missionFailed2Object.activeSelf);
        Assert.Equal("0", Gui.MissionFailed2Coins.text);
        Do("wait 1");
        Assert.Contains("Ad shown", log.ToString());
    }

    [Fact]
    public void TimeOutMakesTheDeerRunThenFailsTheMissionAndSavesTheCoins()
    {
        // The head shot earns 500; the timer reads 0 at 100 s, yet play stays in GAME for 4 s
        // while Deer2 runs in state 2, then fails 3 s after that.
        Start("myScene", "wait 2", "aim Deer1/Head", "click onShoot", "wait 98");
        Assert.Equal("0", Gui.gameTimerTxt.text);
        Do("wait 4");
        Assert.Equal(GAME, State);
        Assert.Equal(2, DeerState("Deer2"));
        Do("wait 3");
        Assert.Equal(MISSIONFAILED, State);
        Assert.True(Gui.missionFailedObject.activeSelf);
        Assert.Equal("500", Gui.MissionFailed1Coins.text);
        // The 500 coins are already written to the prefs file when the failure screen shows.
        Assert.Contains("Totalcoins=500", File.ReadAllText(prefs));

        // Back from the result screen goes to the menu.
        Do("key escape");
        Assert.Equal("main menui", Application.loadedLevelName);
    }
}
