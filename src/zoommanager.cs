/*
 * Exposes the HUD zoom slider through a static Instance, which each Awake overwrites.
 */
using UnityEngine;
using UnityEngine.UI;

public class zoommanager : MonoBehaviour
{
    // Singleton reference
    static zoommanager instance;

    // The HUD's zoom slider
    public Slider Slider;

    public static zoommanager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }
}
