using UnityEngine;

/// <summary>
/// Guide arrow: turns toward its target every frame.
/// </summary>
public class Arrowm : MonoBehaviour
{
	public Transform target;

	void Update()
	{
		if (target != null)
		{
			transform.LookAt(target);
		}
	}
}
