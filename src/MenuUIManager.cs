/*
 * Main menu buttons. Each one plays the click sound first; play hides the cross-promotion icon and
 * loads scene 1, while the others open more apps or rate-us through AdsInappManager. Escape asks
 * PopUpManager for the quit popup.
 */
using UnityEngine;

public class MenuUIManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyDown (KeyCode.Escape)) {

			GameObject.Find("PopupManager").GetComponent<PopUpManager>().displayApplicationQuitPopup();

		}
	}

	public void playClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();

		GameObject.Find ("CrossPromotion").GetComponent<CrossPromotion>().hideCPIcon();
		Application.LoadLevel (1);
	}

	public void moreAppsClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();

		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showMoreApps ();

	}

	public void rateUsClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();

		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showRateUs ();
	}
}
