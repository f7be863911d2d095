/*
 * Holds the sound, music and click audio sources behind a static Instance, which each Awake
 * overwrites; onButtonClick plays the click source.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    // Singleton reference
    static SoundManager instance;

    // Sounds
    public AudioSource[] s1;
    // Music
    public AudioSource[] m1;
    public AudioSource click;

    public static SoundManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    public void onButtonClick()
    {
        click.Play();
    }
}
