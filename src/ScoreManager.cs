using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    // Singleton reference
    static ScoreManager instance;

    public int totalCoins;

    public static ScoreManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
        totalCoins = PlayerPrefs.GetInt("Totalcoins");
    }

    public void addcoins(int coins)
    {
        totalCoins += coins;
    }

    // Called after GUIManager stored the coins: writes the preferences to disk.
    public void UpdateKills()
    {
        PlayerPrefs.Save();
    }
}
