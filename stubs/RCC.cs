// Stand-in for the Realistic Car Controller package (RCC): the driving camera follows the car it
// is given; ResetCar sets a car upright where it stands.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
	public GameObject playerCar;

	public void SetPlayerCar(GameObject car) => playerCar = car;

	void Update()
	{
		if (playerCar) transform.position = playerCar.transform.position;
	}
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	public void ResetCar() => transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
}
