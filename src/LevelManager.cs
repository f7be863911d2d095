/*
 * Starts missions from the level select screen. Each LevelN method shows the shared Loading panel,
 * loads the scene named "Mission" plus its number, sets the state to GAME and resets the time
 * scale. These methods need GUIManager.Instance and GameManager.Instance to be set. The loading
 * panel is hidden again only through DisableLoading, which calls GUIManager.MsgDeactive.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to the latest LevelManager and read through Instance.
	/// </summary>
	static LevelManager instance;
    public static LevelManager Instance
	{
		get{ return instance;}
		
	}

	
	// Use this for initialization
	
	
	void Awake ()
	{
		instance = this;
	}
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
    public void Level1()
    {
        // Shows the loading panel before the scene load. MsgDeactive is what hides it again.
        GUIManager.Instance.Loading.SetActive(true);
       
        // Scene names must match the build: Level1 to Level10 load Mission1 to Mission10.
        Application.LoadLevel("Mission1");

        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        // Clears any pause left by an earlier scene, since the time scale carries over between
        // loads.
        Time.timeScale = 1;
	}
	public void Level2()
	{
        GUIManager.Instance.Loading.SetActive(true);
      
        Application.LoadLevel("Mission2");
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        Time.timeScale = 1;
	}
	public void Level3()
	{
        GUIManager.Instance.Loading.SetActive(true);
       
        Application.LoadLevel("Mission3");
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        Time.timeScale = 1;
	}
	public void Level4()
	{
        GUIManager.Instance.Loading.SetActive(true);
     
        Application.LoadLevel("Mission4");
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        Time.timeScale = 1;
	}
	public void Level5()
	{
        GUIManager.Instance.Loading.SetActive(true);
     
        Application.LoadLevel("Mission5");
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        Time.timeScale = 1;
	}
	public void Level6()
	{
        GUIManager.Instance.Loading.SetActive(true);
      
        Application.LoadLevel("Mission6");
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        Time.timeScale = 1;
	}
	public void Level7()
	{
        GUIManager.Instance.Loading.SetActive(true);
      
        Application.LoadLevel("Mission7");
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        Time.timeScale = 1;
	}
	public void Level8()
	{
        GUIManager.Instance.Loading.SetActive(true);
      
        Application.LoadLevel("Mission8");
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        Time.timeScale = 1;
	}
	public void Level9()
	{
        GUIManager.Instance.Loading.SetActive(true);
    
        Application.LoadLevel("Mission9");
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        Time.timeScale = 1;
	}
	public void Level10()
	{
        GUIManager.Instance.Loading.SetActive(true);
      
        Application.LoadLevel("Mission10");
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        Time.timeScale = 1;
	}

    /// <summary>
    /// Hides the loading panel through MsgDeactive, which also clears every purchase result
    /// message.
    /// </summary>
    public void DisableLoading()
    {
        GUIManager.Instance.MsgDeactive();
    }
}
