/*
 * Keeps one persistent click-sound player across scenes. The first instance survives scene loads,
 * later copies destroy themselves in Awake, and playSound restarts soundToPlay on the object's
 * AudioSource.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {


	public AudioClip soundToPlay;
	
	private static SoundManager  instance = null;
	
	void Awake()
	{
		if(instance) DestroyImmediate(gameObject);
		else {
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
	}
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnDestroy()
	{
		if (instance == this) instance = null;
	}

	public void playSound()
	{

		GetComponent<AudioSource> ().clip = soundToPlay;
		GetComponent<AudioSource> ().Play ();
	}

}
