// Stand-in for the ad plug-in: it shows no ad and logs each one it would show.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    static AdsManager instance;

    public static AdsManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    public void ShowUnityAdmobHeyzap()
    {
        Debug.Log("Ad shown");
    }
}
