using UnityEngine;

/// <summary>
/// Helicopter guide arrow: turns toward its Target every frame.
/// </summary>
public class LookAtTargetController : MonoBehaviour
{
	public Transform Target;

	void Update()
	{
		if (Target != null)
		{
			transform.LookAt(Target);
		}
	}
}
