using UnityEngine;

/// <summary>
/// Thief car: spins its wheels, and when hit by the object named "CopCar" either ends the level or
/// spawns the next thief.
/// </summary>
public class TheifCar : MonoBehaviour {

	public GameObject frontLeftwheel;
	public GameObject frontRightWheel;
	public GameObject rearLeftWheel;
	public GameObject rearRightWheel;
	private GameObject scriptManager;

	// Use this for initialization
	void Start () {
	
		scriptManager = GameObject.Find ("ScriptManager");
	}
	
	// Update is called once per frame
	void Update () {
	
		// A fixed 360 degrees per second about local x, independent of the car's speed.
		frontLeftwheel.transform.Rotate (new Vector3 (Time.deltaTime * 360, 0, 0));
		frontRightWheel.transform.Rotate (new Vector3 (Time.deltaTime * 360, 0, 0));
		rearLeftWheel.transform.Rotate (new Vector3 (Time.deltaTime * 360, 0, 0));
		rearRightWheel.transform.Rotate (new Vector3 (Time.deltaTime * 360, 0, 0));
	}
	 

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == "CopCar") {

			// theifKilled counts spawns, this car included, so the win test compares it with theifsToKill.
			if(scriptManager.GetComponent<MainGame>().theifsToKill==scriptManager.GetComponent<MainGame>().theifKilled)
			{
				//Win
				scriptManager.GetComponent<MainGame>().StartCoroutine(scriptManager.GetComponent<MainGame>().gameFinish());
			}else
			{
				scriptManager.GetComponent<MainGame>().CreateThief();
			}



			// Destroyed after the spawn call, so when a new car spawned the arrow already points
			// at it.
			Destroy(gameObject);
		}
	}

}
