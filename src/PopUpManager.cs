using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The message popup, whose texts the screens fill in, and the popup that asks to confirm quitting.
/// </summary>
public class PopUpManager : MonoBehaviour {

	public GameObject popUpPanel;
	public Text popUpHeadingText;
	public Text popUpMessageText;
	public GameObject quitPopUpPanel;

	public void DisplayPopUp()
	{
		popUpPanel.SetActive(true);
	}

	public void okClicked()
	{
		popUpPanel.SetActive(false);
	}

	public void displayApplicationQuitPopup()
	{
		quitPopUpPanel.SetActive(true);
	}

	public void quitYesClicked()
	{
		Application.Quit();
	}

	public void quitNoClicked()
	{
		quitPopUpPanel.SetActive(false);
	}
}
