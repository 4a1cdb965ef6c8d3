/*
 * Handles the in-game pause menu and camera toggle. Escape or the pause button freezes play with
 * timeScale 0, shows the pause canvas and requests ads, and resume sets timeScale back to 1.
 * Replay and main menu switch the menu music back on before loading scene 3 or scene 0.
 */
using UnityEngine;

public class MainGameUIManager : MonoBehaviour {

	private int cameraPosition;
	public GameObject pauseCanvas;
	

	// Use this for initialization
	void Start () {
		cameraPosition=1;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {

			pauseClicked();
			
		}
	}

	public void pauseClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		
		Time.timeScale=0.0f;
		pauseCanvas.gameObject.SetActive(true);
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager>().showVideoAd();
		
	}

	public void resumeClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();

		Time.timeScale=1.0f;
		pauseCanvas.gameObject.SetActive(false);
		
	}

	public void replayClicked()
	{
		// MainGame disables the music in Awake, so leaving the level switches it back on.
		GameObject.Find ("MusicManager").GetComponent<AudioSource> ().enabled = true;
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		
		Application.LoadLevel (3);
	}

	public void mainMenuClicked()
	{
		GameObject.Find ("MusicManager").GetComponent<AudioSource> ().enabled = true;
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find ("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();
		Application.LoadLevel (0);
	}

	public void cameraClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		
		// Flips cameraPosition between 1 and 2, and each click applies the other preset; the first
		// click after Start sets distance 3.57 and height 8.71.
		if (cameraPosition == 1) {
			cameraPosition=2;
			Camera.main.GetComponent<RCCCarCamera>().distance=3.57f;
			Camera.main.GetComponent<RCCCarCamera>().height=8.71f;

		} else if (cameraPosition == 2) {
			cameraPosition=1;
			Camera.main.GetComponent<RCCCarCamera>().distance=5.68f;
			Camera.main.GetComponent<RCCCarCamera>().height=3.33f;
		}
	}

}
