// Stand-in for the car asset: its car controller and car camera, plain fields that the game sets.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	public bool useAccelerometerForSteer;
	public bool steeringWheelControl;
}

public class RCCCarCamera : MonoBehaviour {
	public float distance;
	public float height;
}
