/*
 * Holds the current MainStates value that the UI scripts read and write, and sets the starting
 * state when a scene loads. The scene named "myScene" starts straight in GAME. Any other scene
 * starts in START and switches to MENU three seconds later.
 */
using UnityEngine;




public class GameManager : MonoBehaviour
{
    public enum MainStates
    {
        START,
        MENU,
        WEAPONS,
        STORE,
        GUN1,
        GUN2,
        GUN3,
        GUN4,
        GAME,
        MISSIONCOMPLETE,
        MISSIONFAILED,
        MISSIONFAILED2,
        GAMEOVERKILL,
        GAMEOVERBBOMBER,
        PAUSE,
        HOWTOPLAY,
        OPTIONS,
        RECORD,
        MISSION,
        QUIT,

    };

    
   
    // Singleton reference
    static GameManager instance;
 
    public MainStates mainstate;
    public static GameManager Instance
    {
        get { return instance; }
    }

    // Use this for initialization
    void Awake()
    {
        instance = this;
        
    }
    void Start()
    {
        if (Application.loadedLevelName == "myScene")
        {
            Debug.Log("inapp");
            mainstate = GameManager.MainStates.GAME;
        }
        else
        {
            mainstate = GameManager.MainStates.START;
            // ShowMenu is invoked by name after three seconds.
            Invoke("ShowMenu", 3);
        }

            
    }
    void ShowMenu()
    {
        mainstate = GameManager.MainStates.MENU;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
