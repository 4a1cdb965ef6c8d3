/*
 * Builds the level-select screen and starts levels. Start walks the 12 level buttons, sets each
 * child named indicator to the lock or unlock sprite according to its level_N_locked flag, and
 * then requests an interstitial ad. levelClicked either shows a popup for a locked level or stores
 * levelSelected and loads scene 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLevelUIManager : MonoBehaviour {

	public GameObject[] levels;
	public Sprite lockImage;
	public Sprite unlockImage;

	// Use this for initialization
	void Start () {
		// Only the value 1 counts as locked, and a missing key reads as 0 and shows as unlocked.
		// levels must hold at least 12 buttons, with index i standing for level i+1.
		for (int i=0; i<12; i++) {
			
			if(PlayerPrefs.GetInt("level_"+(i+1)+"_locked")==1)
			{
				//locked
				GameObject currentLevelButton=levels[i];
				foreach(Transform child in currentLevelButton.transform)
				{
					if(child.name=="indicator")
					{
						child.GetComponent<Image>().sprite= lockImage;
					}
				}
			}else
			{
				//unlocked
				GameObject currentLevelButton=levels[i];
				foreach(Transform child in currentLevelButton.transform)
				{
					if(child.name=="indicator")
					{
						child.GetComponent<Image>().sprite= unlockImage;
					}
				}
			}
			
		}

		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void levelClicked(int lvl)
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// lvl is the 1-based level number, which matches the PlayerPrefs keys seeded by
		// GlobalGameObject.
		if (PlayerPrefs.GetInt ("level_" + lvl + "_locked") == 1) {
			//locked
			GameObject.Find("PopupManager").GetComponent<PopUpManager>().DisplayPopUp();
			GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpHeadingText.text="Sorry";
			GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpMessageText.text="Please unlock this level first by playing the previous levels";
		}else
		{
			//unlocked
			PlayerPrefs.SetInt ("levelSelected", lvl);
			PlayerPrefs.Save ();
			// levelSelected is saved before the scene change so later scenes can read it; MainGame
			// uses it for the level's time, thief count and speed.
			Application.LoadLevel (2);
		}
	}

	public void backClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find ("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();
		Application.LoadLevel (0);
	}

	public void moreGamesClicked(int number)
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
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
