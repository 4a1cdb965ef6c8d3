/*
 * Runs one timed chase. Start reads the chosen level's time and thief target from PlayerPrefs,
 * sets the police car's steering mode from controlSelected and spawns the first thief. Update
 * counts down, refreshes the timer and score texts, and loads scene 6 at zero. A TheifCar that
 * hits the object named CopCar calls CreateThief again, or starts gameFinish once theifKilled
 * equals theifsToKill.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SWS;

public class MainGame : MonoBehaviour {

	public bool cancreateCar;
	public GameObject policeCar;
	public GameObject[] theifCar;
	public int theifsToKill;
	public int theifKilled=0;
	public float startingPoint;
	public float theifCarSpeed;
	public Transform target;
	private int enemiesRemaining;
	private int totalEnemies;
	private float timeRemaining;
	public Text timer;
	public Text enemiesText;
	public float levelTime=0;
	//taking reference from another script
	public PathManager path;
	public Text score;
	
	void Awake()
	{
		cancreateCar = true;
		GameObject.Find ("MusicManager").GetComponent<AudioSource> ().enabled = false;
		
	}
	
	// Use this for initialization
	void Start () {
		
		int levelSelected=PlayerPrefs.GetInt("levelSelected");
		timeRemaining = PlayerPrefs.GetInt ("level_" + levelSelected + "_time");
		theifsToKill = PlayerPrefs.GetInt ("level_" + levelSelected + "_theifs");


		if (PlayerPrefs.GetInt ("controlSelected") == 1) {
		policeCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer=false;
		policeCar.GetComponent<RCCCarControllerV2>().steeringWheelControl=true;
			
		} else if (PlayerPrefs.GetInt ("controlSelected") == 2) {
		policeCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer=false;
		policeCar.GetComponent<RCCCarControllerV2>().steeringWheelControl=false;
			
		}else if (PlayerPrefs.GetInt ("controlSelected") == 3) {
		policeCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer=true;
		policeCar.GetComponent<RCCCarControllerV2>().steeringWheelControl=false;
			
		}
		
		
		CreateThief ();
	}
	
	// Update is called once per frame
	void Update () {
		timeRemaining -= Time.deltaTime;
		levelTime += Time.deltaTime;
		timer.text=""+Mathf.RoundToInt(timeRemaining)+" sec";
		// theifKilled counts spawns, including the car still on the road, so subtracting one shows
		// catches: with 3 to catch and the first car out, this reads 0 / 3.
		score.text = "" + (theifKilled-1) + " / " + theifsToKill;
		
		if (timeRemaining <= 0) {
			Application.LoadLevel(6);
		}

	}

	public IEnumerator gameFinish()
	{

		// Waits 3 seconds, then saves the rounded level time as GameTime for the result screen.
		yield return new WaitForSeconds(3f);
		//store the level time for next scene
		PlayerPrefs.SetInt ("GameTime", Mathf.RoundToInt(levelTime));
	
		

		
		
		PlayerPrefs.Save ();
		Application.LoadLevel (5);
	}

	public void CreateThief()
	{

		// The flag blocks spawning for 4 seconds after each spawn; calls made inside that window
		// do nothing.
		if (cancreateCar) {
			cancreateCar=false;
			startingPoint = Random.Range (0,300);
			// The integer Range excludes its maximum, so only theifCar[0] or theifCar[1] is
			// chosen.
			GameObject car=Instantiate(theifCar[Random.Range(0,2)]);
			foreach(Transform child in path.transform){
				// Only a child named for the rolled index places the car, aims the arrow at it and
				// counts it; with no match, the car is left unplaced and uncounted.
				if(child.name=="Waypoint "+startingPoint)
				{
					theifKilled++;
					car.transform.localPosition=child.position;
					target.gameObject.GetComponent<ArrowFollow>().Target=car.transform;
					car.GetComponent<splineMove>().pathContainer=path;
					car.GetComponent<splineMove>().startPoint=Mathf.RoundToInt(startingPoint);
					car.GetComponent<splineMove>().speed=PlayerPrefs.GetFloat("level_"+PlayerPrefs.GetInt("levelSelected")+"_speed");
				}
			}
			StartCoroutine(allowCarCreations());
		}
	}

	IEnumerator allowCarCreations()
	{
		yield return new WaitForSeconds(4f);
		cancreateCar=true;
	}

   
}
