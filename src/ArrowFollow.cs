using UnityEngine;

public class ArrowFollow : MonoBehaviour {


	public Transform Target;          //Target it will follow
	private int currentStop = 0;
	public bool smooth = true;       //Should the arrow smooth its rotation while following
	public float damping=6;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Target != null) {
			if (smooth) {             //Smoothly turning towards the target
				// Aims the forward axis from the arrow toward the target, as the LookAt branch does.
				Quaternion rot = Quaternion.LookRotation (Target.position - transform.position);
				// The Slerp fraction is deltaTime * damping: at 60 fps and damping 6, a tenth of
				// the remaining turn per frame.
				transform.rotation = Quaternion.Slerp (transform.rotation, rot, Time.deltaTime * damping);
			}
			else transform.LookAt (Target);
		
			
		
		}
	
	}



}
