/*
 * Keeps this object alive across scene loads by calling DontDestroyOnLoad.
 */
using UnityEngine;

public class DontDestroyOnLoadCanvas : MonoBehaviour {

	void Awake () 
	{
		DontDestroyOnLoad(this);
    }

	void Start () 
	{
	
	}

	void Update () 
	{
	
	}
}
