using UnityEngine;

/// <summary>
/// Persistent playlist player. Only the first copy survives scene loads.
/// </summary>
public class MusicManager: MonoBehaviour {

	public AudioClip[] songs;
	public int currentSong;

	private static MusicManager  instance = null;
	private bool paused;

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
		// Restarts the current song whenever the source stops, unless paused. The modulo keeps an Inspector-set
		// index in range, and songs must not be empty.
		if(!GetComponent<AudioSource>().isPlaying && !paused)
		{
			currentSong=currentSong%songs.Length;
			GetComponent<AudioSource>().clip=songs[currentSong];
			GetComponent<AudioSource>().Play ();
		}

	}

	void OnDestroy()
	{
		if (instance == this) instance = null;
	}

	public void pauseMusic()
	{
		paused = true;
		GetComponent<AudioSource> ().Pause ();
	}

	public void resumeMusic()
	{
		paused = false;
		GetComponent<AudioSource>().Play ();
	}

	public void changeMusic()
	{
		paused = false;
		GetComponent<AudioSource> ().Stop ();
		// Wraps to 0 after the last song: with 3 songs, 2 becomes 0.
		if (currentSong < songs.Length-1) {
			currentSong++;
		} else {
			currentSong=0;
		}
		GetComponent<AudioSource>().clip=songs[currentSong];
		GetComponent<AudioSource>().Play ();
	}
}
