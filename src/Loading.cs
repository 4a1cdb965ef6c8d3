using UnityEngine;

public class Loading : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {
	
		// Polls each frame until scene 4 is fully available.
		if(Application.GetStreamProgressForLevel(4)==1.0f){
			
			// Pausing leaves timeScale at 0, so restore it before the scene starts.
			Time.timeScale=1.0f;
			
			Application.LoadLevel(4);
			
			
		}
		
		
		
		
	}
}
