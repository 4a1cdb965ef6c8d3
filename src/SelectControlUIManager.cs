/*
 * Lets the player pick one of three steering modes before play. Start resets controlSelected to 1
 * each time the screen opens. A click moves the visible check mark and stores the button's 1-based
 * number, which MainGame maps to wheel steering, neither wheel nor accelerometer, or accelerometer
 * steering.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectControlUIManager : MonoBehaviour {

	public GameObject[] controlButtons;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("controlSelected", 1);
		PlayerPrefs.Save ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void controlSelected(int number)
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject currentButton;
		// number is 1-based, so button 1 is controlButtons[0]; the array needs at least three
		// entries because the clearing loop always visits indices 0 to 2.
		currentButton = controlButtons [number - 1];
		for (int i=0; i<3; i++) {
			
			foreach(Transform child in controlButtons[i].transform)
			{
				if(child.name=="check")
				{
					child.gameObject.SetActive(false);
				}
			}
		}

		// Because every check is hidden first, checks end up shown only on the chosen button.
		foreach(Transform child in currentButton.transform)
		{
			if(child.name=="check")
			{
				child.gameObject.SetActive(true);
			}
		}

		PlayerPrefs.SetInt ("controlSelected", number);
		PlayerPrefs.Save ();
	}

	public void moreGamesClicked(int number)
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// Uses the same 1 to 7 store-page mapping as MissionWonLostManager.GameClicked.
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

	public void backClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Application.LoadLevel (1);
	}

	public void nextClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Application.LoadLevel (3);
	}

}
