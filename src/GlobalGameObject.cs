/*
 * Seeds default save data and keeps its object alive across scenes. Awake keeps only the first
 * instance and destroys later copies; Start writes a lock flag, thief count, speed and time for
 * each of the 12 levels, but only while the marker key is absent; OnDestroy frees the static slot
 * so a later object can register.
 */
using UnityEngine;

public class GlobalGameObject : MonoBehaviour {

	private static GlobalGameObject instance = null;
	
	void Awake()
	{
		if(instance) DestroyImmediate(gameObject);
		else {
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
	}
	
	void Start()
	{
		// The marker key guards the whole block, so stored progress is not overwritten on later
		// launches; renaming the key would reseed and relock levels 2 to 12.
		if (!PlayerPrefs.HasKey ("settingsDone29")) {
			PlayerPrefs.SetInt("settingsDone29", 2000);

			// Lock flags use 1 for locked and 0 for open; only level 1 starts open.
			PlayerPrefs.SetInt ("level_1_locked", 0);
			PlayerPrefs.SetInt ("level_2_locked", 1);
			PlayerPrefs.SetInt ("level_3_locked", 1);
			PlayerPrefs.SetInt ("level_4_locked", 1);
			PlayerPrefs.SetInt ("level_5_locked", 1);
			PlayerPrefs.SetInt ("level_6_locked", 1);
			PlayerPrefs.SetInt ("level_7_locked", 1);
			PlayerPrefs.SetInt ("level_8_locked", 1);
			PlayerPrefs.SetInt ("level_9_locked", 1);
			PlayerPrefs.SetInt ("level_10_locked", 1);
			PlayerPrefs.SetInt ("level_11_locked", 1);
			PlayerPrefs.SetInt ("level_12_locked", 1);

			PlayerPrefs.SetInt ("level_1_theifs", 1);
			PlayerPrefs.SetInt ("level_2_theifs", 2);
			PlayerPrefs.SetInt ("level_3_theifs", 2);
			PlayerPrefs.SetInt ("level_4_theifs", 3);
			PlayerPrefs.SetInt ("level_5_theifs", 3);
		    PlayerPrefs.SetInt ("level_6_theifs", 4);
			PlayerPrefs.SetInt ("level_7_theifs", 4);
			PlayerPrefs.SetInt ("level_8_theifs", 5);
			PlayerPrefs.SetInt ("level_9_theifs", 5);
			PlayerPrefs.SetInt ("level_10_theifs", 6);
			PlayerPrefs.SetInt ("level_11_theifs", 4);
			PlayerPrefs.SetInt ("level_12_theifs", 2);

			// Speeds are stored as floats because MainGame reads them with GetFloat into
			// splineMove.speed; thief counts and times are ints, and the times are the seconds of
			// MainGame's countdown.
			PlayerPrefs.SetFloat ("level_1_speed", 5);
			PlayerPrefs.SetFloat ("level_2_speed", 6);
			PlayerPrefs.SetFloat ("level_3_speed", 7);
			PlayerPrefs.SetFloat ("level_4_speed", 9);
			PlayerPrefs.SetFloat ("level_5_speed", 10);

			PlayerPrefs.SetFloat ("level_6_speed", 9);
			PlayerPrefs.SetFloat ("level_7_speed", 6);
			PlayerPrefs.SetFloat ("level_8_speed", 7);
			PlayerPrefs.SetFloat ("level_9_speed", 12);
			PlayerPrefs.SetFloat ("level_10_speed", 13);
			PlayerPrefs.SetFloat ("level_11_speed", 15);
			PlayerPrefs.SetFloat ("level_12_speed", 20);

			PlayerPrefs.SetInt ("level_1_time", 80);
			PlayerPrefs.SetInt ("level_2_time", 90);
			PlayerPrefs.SetInt ("level_3_time", 100);
			PlayerPrefs.SetInt ("level_4_time", 120);
			PlayerPrefs.SetInt ("level_5_time", 160);

			PlayerPrefs.SetInt ("level_6_time", 190);
			PlayerPrefs.SetInt ("level_7_time", 170);
			PlayerPrefs.SetInt ("level_8_time", 180);
			PlayerPrefs.SetInt ("level_9_time", 200);
			PlayerPrefs.SetInt ("level_10_time", 210);
			PlayerPrefs.SetInt ("level_11_time", 150);
			PlayerPrefs.SetInt ("level_12_time", 80);


			// Writes the defaults to disk at once rather than waiting for the application to quit.
			PlayerPrefs.Save ();
		}
		DontDestroyOnLoad(gameObject);
		
	}
	
	void OnDestroy()
	{
		if (instance == this) instance = null;
	}
	
}
