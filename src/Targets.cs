using UnityEngine;

public class Targets : MonoBehaviour
{
    // Singleton reference
    static Targets instance;

    // The deer still to kill in this mission, set by the mission's scene.
    public int Target;

    public static Targets Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }
}
