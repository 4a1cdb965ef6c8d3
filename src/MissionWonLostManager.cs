/*
 * Drives the level-complete screen. Start switches the music back on, unlocks the next level,
 * shows the GameTime saved by MainGame.gameFinish and requests promotion and video ads. The
 * buttons advance to the next level, replay, return to the menu or open a store page.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionWonLostManager : MonoBehaviour {

	private GameObject scriptManager;
	public Text levelTime;

	// Use this for initialization
	void Start () {
		GameObject.Find ("MusicManager").GetComponent<AudioSource> ().enabled = true;
		int levelSelected = PlayerPrefs.GetInt ("levelSelected");
		levelSelected++;

		// Clears the lock flag one past the level just played: finishing level 3 writes
		// level_4_locked = 0.
		PlayerPrefs.SetInt ("level_" + levelSelected + "_locked", 0);
		PlayerPrefs.Save ();
		scriptManager = GameObject.Find ("ScriptManager");
		levelTime.text = "Total Time: " + PlayerPrefs.GetInt ("GameTime") + " seconds";
		GameObject.Find ("CrossPromotion").GetComponent<CrossPromotion> ().showCPInterstatial ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager>().showVideoAd();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void NextMissionClicked()
	{
		int levelSelected = PlayerPrefs.GetInt ("levelSelected");
		levelSelected++;
		// Advances levelSelected before reloading scene 3, so MainGame reads the next level's
		// settings.
		PlayerPrefs.SetInt ("levelSelected", levelSelected);
		PlayerPrefs.Save ();
		Application.LoadLevel (3);
	}

	public void ReplayClicked()
	{
		Application.LoadLevel (3);
	}

	public void MainMenuClicked()
	{
		GameObject.Find ("CrossPromotion").GetComponent<CrossPromotion> ().showCPIcon ();
		Application.LoadLevel (0);
	}

	public void GameClicked(int number)
	{
		// Numbers 1 to 7 each pick a store page; any other value leaves the empty string, which is
		// still passed to OpenURL.
		string url="";
		if (number == 1) {
			url="https://play.google.com/store/apps/details?id=com.example.helicopter";
		}else if (number == 2) {
			url="https://play.google.com/store/apps/details?id=com.example.deerhunt";
		}else if (number == 3) {
			url="https://play.google.com/store/apps/details?id=com.example.sniper";
		}else if (number == 4) {
			url="https://play.google.com/store/apps/details?id=com.example.cardriving";
		}else if (number == 5) {
			url="https://play.google.com/store/apps/details?id=com.example.hiddenobjects";
		}else if (number == 6) {
			url="https://play.google.com/store/apps/details?id=com.example.busdriving";
		}else if (number == 7) {
			url="https://play.google.com/store/apps/details?id=com.example.horse";
		}

		Application.OpenURL(url);
	}

}
