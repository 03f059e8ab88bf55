// Stand-in for the CN Controls package (CnControls): the touch joystick; the host sets its
// position, -1..1 on each axis.
using UnityEngine;

namespace CnControls
{
	public class SimpleJoystick : MonoBehaviour
	{
		public float horizontalJoyStick_Movement;
		public float VerticleJoyStick_Movement;
	}
}
