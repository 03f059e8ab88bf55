// Stand-in for the Simple Waypoint System package (SWS): a path follower that moves its object
// forward at its speed each frame until paused.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public float speed = 5f;
		public bool paused;

		public void Pause() => paused = true;
		public void Resume() => paused = false;

		void Update()
		{
			if (!paused) transform.Translate(Vector3.forward * speed * Time.deltaTime);
		}
	}
}
