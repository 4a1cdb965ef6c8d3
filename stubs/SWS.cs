// Stand-in for the waypoint asset (namespace SWS): a path is a PathManager whose children
// "Waypoint 0", "Waypoint 1", ... are its waypoints, and splineMove drives its object along them.
using UnityEngine;

namespace SWS
{
	public class PathManager : MonoBehaviour { }

	public class splineMove : MonoBehaviour
	{
		public PathManager pathContainer;
		public int startPoint;
		public float speed;
		private int currentPoint;

		// Once started, it moves from startPoint on, at speed, round the path.
		void Start () {
			currentPoint = startPoint;
		}

		void Update () {
			Transform waypoint = pathContainer.transform.GetChild (currentPoint);
			transform.position = Vector3.MoveTowards (transform.position, waypoint.position, speed * Time.deltaTime);
			if (transform.position.Equals (waypoint.position)) currentPoint = (currentPoint + 1) % pathContainer.transform.childCount;
		}
	}
}
