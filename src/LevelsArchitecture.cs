/*
 * Runs one level, chosen by the level number taken from Gameplay_Script_Handler. It decides which
 * entry of vehicle[] is driven, places it at a spawn point, and switches cameras, control sets and
 * on-screen buttons to match. Awake starts a cutscene coroutine that ends in ActualScene, which
 * hands off to a setup method for the chosen vehicle; those methods start timed coroutines that
 * show the objective and enable controls. Parking zones call Parking_Done through the static
 * larch, which enables the next spot via Counter, may swap vehicles mid-level, and on the last
 * spot plays the end sequence. GameConstants.vehicleNo is the shared index of the current vehicle,
 * and most methods read or overwrite it.
 */
using System.Collections;
using System.Collections.Generic;
using Crosspiration;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelsArchitecture : MonoBehaviour
{
	/// <summary>
	/// Index of the next parking spot to enable. It starts at 1 because ParkingObjects[0] is
	/// enabled during level setup. After the first intermediate spot, ParkingObjects[1] is enabled
	/// and Counter becomes 2.
	/// </summary>
	public int Counter = 1;

	public float              timerval;
	public GameObject         Truck;
	public GameObject         jeep;
	public GameObject         DummyTruck;
	/// <summary>
	/// Indexed by GameConstants.vehicleNo. The setup methods use 0 for truck, 1 jeep, 2 trailer
	/// truck, 3 tank, 4 tank truck, 5 ship and 6 bus, so the array needs at least seven entries in
	/// that order.
	/// </summary>
	public GameObject[]       vehicle;
	public GameObject         HelicopterSpawnPos;
	public GameObject         HeliModal;
	public GameObject         HelicopterData;
	public GameObject         DummyHeli;
	public GameObject         Helicopter;
	public GameObject         HeliSound;
	public GameObject         Helicontrol;
	public GameObject         Rcccontrol;
	public GameObject         HeliArrow;
	public GameObject         GamePlayScript;
	public GameObject[]       GpButtons;
	public GameObject         RcMainCam;
	public int                Total_Parkings;
	/// <summary>
	/// Spots in the order they are driven to. Parking_Done reads the entry at Counter, so the array
	/// must hold one more entry than the number of intermediate spots reached.
	/// </summary>
	public GameObject[]       ParkingObjects;
	public string             middleparking;
	public Transform          truckspawn;
	public Transform          trailertruckspawn;
	public GameObject         arrow;
	public GameObject         startCameraAnim;
	public GameObject         resetButton;
	public GameObject         SceneStart;
	public GameObject         cutScene;
	public float              cutSceneDelay;
	public int                selectedLevel_Prefs;
	public GameObject         submarine;
	public GameObject         submarineControls;
	public GameObject         shipCamera;
	public GameObject[]       shipGP_Buttons;
	public GameObject         criminals;
	/// <summary>
	/// Set in Awake and used by Parking zones to reach Parking_Done, so each scene should hold a
	/// single LevelsArchitecture.
	/// </summary>
	public static LevelsArchitecture larch;


	private void Awake()
	{
		larch = this;
		// Reads gsh during Awake, so Gameplay_Script_Handler must already have set its static
		// instance. For levels without a cutscene delay, the coroutine below runs ActualScene
		// synchronously inside this Awake, before Start has set the timer and the arrow.
		selectedLevel_Prefs = Gameplay_Script_Handler.gsh.selectedLevel_Prefs;
		StartCoroutine(CutScene());
	}

	/// <summary>
	/// Level numbers map to setups as follows: 6 truck, 2/4/7 ship, 5 helicopter, 1 bus, 3/8 jeep.
	/// Any other value sets up nothing.
	/// </summary>
	public void ActualScene()
	{
		if (selectedLevel_Prefs == 6)
		{
			TruckActive();
		}
		else if (selectedLevel_Prefs == 2 || selectedLevel_Prefs == 4 || selectedLevel_Prefs == 7)
		{
			shipActive();
		}
		else if (selectedLevel_Prefs == 5)
		{
			HelicopterActive();
		}
		else if (selectedLevel_Prefs == 1)
		{
			BusActive();
		}
		else if (selectedLevel_Prefs == 3 || selectedLevel_Prefs == 8)
		{
			JeepActive();
		}
	}

	private IEnumerator CutScene()
	{
		// Gameplay buttons stay hidden until simplestart or TrailerTruck turns them back on.
		ButtonsDeActive();
		// Only levels 2, 3, 4 and 5 wait cutSceneDelay and swap the cutscene object for
		// SceneStart; all other levels fall straight through to ActualScene.
		if (selectedLevel_Prefs == 2 || selectedLevel_Prefs == 4 || selectedLevel_Prefs == 5 || selectedLevel_Prefs == 3)
		{
			yield return new WaitForSeconds(cutSceneDelay);
			cutScene.SetActive(false);
			SceneStart.SetActive(true);
		}

		ActualScene();
	}

	/// <summary>
	/// Shared start sequence: the objective dialog appears after 2 seconds, then 1 second later the
	/// driving controls and gameplay buttons are enabled. That last step is skipped while the
	/// submarine controls are active, so ship levels keep only their ship buttons.
	/// </summary>
	private IEnumerator simplestart()
	{
		yield return new WaitForSeconds(2f);
		Gameplay_Script_Handler.gsh.display_objective_dailoug();
		yield return new WaitForSeconds(1f);
		if (!submarineControls.activeInHierarchy)
		{
			Rcccontrol.SetActive(true);
			ButtonsActive();
		}
	}

	private void Start()
	{
		// Pushes this level's time limit into the handler's TimeScript and points the guide arrow
		// at the first spot.
		Gameplay_Script_Handler.gsh.GetComponent<TimeScript>().TimerVal = timerval;
		arrow.GetComponent<Arrowm>().target = ParkingObjects[0].transform;
	}

	/// <summary>
	/// Level 1 freezes the vehicle, shows its child 8, reveals two criminals walking after 2
	/// seconds, and waits 3 more (5 in all) before the level-complete dialog. Other levels wait
	/// only 1 second.
	/// </summary>
	private IEnumerator GameComplete()
	{
		ButtonsDeActive();
		if (selectedLevel_Prefs == 1)
		{
			// GetChild(8) depends on the vehicle prefab's child order, so reordering its children
			// changes what is shown here.
			vehicle[GameConstants.vehicleNo].gameObject.GetComponent<Rigidbody>().isKinematic = true;
			vehicle[GameConstants.vehicleNo].gameObject.transform.GetChild(8).gameObject.SetActive(true);
			yield return new WaitForSeconds(2f);
			criminals.SetActive(true);
			criminals.transform.GetChild(0).GetComponent<LookAt>().StartWalking();
			criminals.transform.GetChild(1).GetComponent<LookAt>().StartWalking();
			yield return new WaitForSeconds(3f);
		}
		else
		{
			yield return new WaitForSeconds(1f);
		}

		Gameplay_Script_Handler.gsh.level_complete_dailoug();
	}

	/// <summary>
	/// Pause after an intermediate spot on level 1: the vehicle is frozen for 7 seconds, the
	/// in-game objective with middleparking is shown, and the vehicle is released 2 seconds later,
	/// 9 seconds in all.
	/// </summary>
	private IEnumerator ScendoryObj()
	{
		vehicle[GameConstants.vehicleNo].gameObject.GetComponent<Rigidbody>().isKinematic = true;
		vehicle[GameConstants.vehicleNo].gameObject.transform.GetChild(8).gameObject.SetActive(true);
		yield return new WaitForSeconds(7f);
		Gameplay_Script_Handler.gsh.display_objective_dailoug_InGame(middleparking);
		yield return new WaitForSeconds(2f);
		vehicle[GameConstants.vehicleNo].gameObject.GetComponent<Rigidbody>().isKinematic = false;
		vehicle[GameConstants.vehicleNo].gameObject.transform.GetChild(8).gameObject.SetActive(false);
	}

	public void Parking_Done(bool last)
	{
		if (last)
		{
			// Coroutines started by name, here and for "simplestart", fail without a compile error
			// if the method is renamed.
			StartCoroutine("GameComplete");
		}
		else
		{
			if (selectedLevel_Prefs == 1)
			{
				StartCoroutine(ScendoryObj());
			}
			else
			{
				Gameplay_Script_Handler.gsh.display_objective_dailoug_InGame(middleparking);
			}

			// Counter is read before the increment, so the spot enabled here and the helicopter
			// arrow's target are the same spot.
			ParkingObjects[Counter].SetActive(true);
			HeliArrow.GetComponent<LookAtTargetController>().Target = ParkingObjects[Counter].transform;
			Counter++;
			// Level 3 has no vehicle swap between spots. All others run ParkVehicleInTruck, which
			// only acts for levels 2, 4, 7 and 8 here.
			if (selectedLevel_Prefs == 3)
			{
				Debug.Log("single parking");
			}
			else
			{
				StartCoroutine(ParkVehicleInTruck());
			}
		}
	}

	/// <summary>
	/// Swaps vehicles after the first spot: levels 2/4/7/8 switch to the trailer truck, and level 7
	/// then goes back to the ship. Level 5 sets up the helicopter from the start, while Counter is
	/// still 1. The reset button is hidden afterwards in every case.
	/// </summary>
	private IEnumerator ParkVehicleInTruck()
	{
		if (selectedLevel_Prefs == 7 || selectedLevel_Prefs == 2 || selectedLevel_Prefs == 4 || selectedLevel_Prefs == 8)
		{
			DummyTruck.SetActive(false);
			TrailerTruck();
		}

		if (selectedLevel_Prefs == 5 && Counter == 1)
		{
			yield return new WaitForSeconds(0f);
			jeep.SetActive(false);
			DummyHeli.SetActive(false);
			HelicopterData.SetActive(true);
			HeliModal.transform.position = HelicopterSpawnPos.transform.position;
			HeliModal.transform.rotation = HelicopterSpawnPos.transform.rotation;
			Helicontrol.SetActive(true);
			Rcccontrol.SetActive(false);
			RcMainCam.SetActive(false);
			Helicopter.gameObject.transform.GetChild(0).gameObject.SetActive(true);
			// Counter is still 1, so this points at the first spot.
			HeliArrow.GetComponent<LookAtTargetController>().Target = ParkingObjects[Counter - 1].transform;
			ShipButtonsActive();
			if (selectedLevel_Prefs == 5)
			{
				StartCoroutine(notSompleStart());
			}
		}

		// shipActive reassigns vehicleNo to 5 and, for level 7, places the ship at
		// trailertruckspawn rather than truckspawn.
		if (selectedLevel_Prefs == 7)
		{
			Truck.SetActive(false);
			shipActive();
		}

		resetButton.SetActive(false);
	}

	public void HelicopterActive()
	{
		StartCoroutine(ParkVehicleInTruck());
	}

	public void ButtonsActive()
	{
		for (var a = 0; a < GpButtons.Length; a++)
		{
			GpButtons[a].SetActive(true);
		}
	}

	public void ShipButtonsActive()
	{
		for (var a = 0; a < shipGP_Buttons.Length; a++)
		{
			shipGP_Buttons[a].SetActive(true);
		}
	}

	public void ButtonsDeActive()
	{
		for (var a = 0; a < GpButtons.Length; a++)
		{
			GpButtons[a].SetActive(false);
		}
	}

	/// <summary>
	/// After 3 seconds, hides child 7 of the current vehicle and hands the RCC camera to it. The
	/// far clip plane is set to 250 when graphics memory is at most 256 MB and to 500 above 257 MB;
	/// the setup methods below repeat the same choice.
	/// </summary>
	private IEnumerator CameraAnim()
	{
		yield return new WaitForSeconds(3f);
		vehicle[GameConstants.vehicleNo].gameObject.transform.GetChild(7).gameObject.SetActive(false);
		RcMainCam.SetActive(true);
		RcMainCam.GetComponent<RCC_Camera>().SetPlayerCar(vehicle[GameConstants.vehicleNo]);
		if (SystemInfo.graphicsMemorySize <= 256)
		{
			// The camera is the first child of RcMainCam's first child, so that hierarchy must
			// keep this order.
			RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 250f;
		}
		else if (SystemInfo.graphicsMemorySize > 257)
		{
			RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 500f;
		}
	}

	/// <summary>
	/// Resets whichever vehicle vehicleNo points at, so after a mid-level swap it acts on the new
	/// vehicle.
	/// </summary>
	public void ResetVehicle()
	{
		vehicle[GameConstants.vehicleNo].GetComponent<RCC_CarControllerV3>().ResetCar();
	}


	/// <summary>
	/// Ship setup. Level 7 also re-enters here from ParkVehicleInTruck, which is why it skips the
	/// extra objective coroutine and spawns at trailertruckspawn.
	/// </summary>
	public void shipActive()
	{
		if (selectedLevel_Prefs != 7)
		{
			StartCoroutine(notSompleStart());
		}

		GameConstants.vehicleNo = 5;
		vehicle[GameConstants.vehicleNo].SetActive(true);
		shipCamera.SetActive(true);
		RcMainCam.SetActive(false);
		Rcccontrol.SetActive(false);
		ButtonsDeActive();
		ShipButtonsActive();
		submarineControls.SetActive(true);
		if (selectedLevel_Prefs == 7)
		{
			vehicle[GameConstants.vehicleNo].transform.position = trailertruckspawn.position;
			vehicle[GameConstants.vehicleNo].transform.eulerAngles = trailertruckspawn.transform.eulerAngles;
		}
		else
		{
			vehicle[GameConstants.vehicleNo].transform.position = truckspawn.position;
			vehicle[GameConstants.vehicleNo].transform.eulerAngles = truckspawn.transform.eulerAngles;
		}

		ParkingObjects[0].SetActive(true);
		StartCoroutine(simplestart());
	}

	private IEnumerator notSompleStart()
	{
		yield return new WaitForSeconds(2f);
		Gameplay_Script_Handler.gsh.display_objective_dailoug();
	}

	public void TruckActive()
	{
		// vehicleNo is written first so every later vehicle[...] lookup in this class, including
		// ResetVehicle, targets the truck.
		GameConstants.vehicleNo = 0;
		vehicle[GameConstants.vehicleNo].SetActive(true);
		vehicle[GameConstants.vehicleNo].transform.position = truckspawn.position;
		vehicle[GameConstants.vehicleNo].transform.eulerAngles = truckspawn.transform.eulerAngles;
		ParkingObjects[0].SetActive(true);
		RcMainCam.SetActive(true);
		RcMainCam.GetComponent<RCC_Camera>().SetPlayerCar(vehicle[GameConstants.vehicleNo]);
		if (SystemInfo.graphicsMemorySize <= 256)
		{
			RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 250f;
		}
		else if (SystemInfo.graphicsMemorySize > 257)
		{
			RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 500f;
		}

		StartCoroutine("simplestart");
	}

	public void JeepActive()
	{
		GameConstants.vehicleNo = 1;
		vehicle[GameConstants.vehicleNo].SetActive(true);
		vehicle[GameConstants.vehicleNo].transform.position = truckspawn.position;
		vehicle[GameConstants.vehicleNo].transform.eulerAngles = truckspawn.transform.eulerAngles;
		ParkingObjects[0].SetActive(true);
		// Runs alongside simplestart: the RCC camera takes over after 3 seconds, at the same
		// moment simplestart enables the controls.
		StartCoroutine(CameraAnim());
		StartCoroutine("simplestart");
	}

	public void TankActive()
	{
		GameConstants.vehicleNo = 3;
		vehicle[GameConstants.vehicleNo].SetActive(true);
		vehicle[GameConstants.vehicleNo].transform.position = truckspawn.position;
		vehicle[GameConstants.vehicleNo].transform.eulerAngles = truckspawn.transform.eulerAngles;
		ParkingObjects[0].SetActive(true);
		StartCoroutine(CameraAnim());
		StartCoroutine("simplestart");
	}

	public void TankTruckActive()
	{
		GameConstants.vehicleNo = 4;
		vehicle[GameConstants.vehicleNo].SetActive(true);
		vehicle[GameConstants.vehicleNo].transform.position = truckspawn.position;
		vehicle[GameConstants.vehicleNo].transform.eulerAngles = truckspawn.transform.eulerAngles;
		ParkingObjects[0].SetActive(true);
		RcMainCam.SetActive(true);
		RcMainCam.GetComponent<RCC_Camera>().SetPlayerCar(vehicle[GameConstants.vehicleNo]);
		if (SystemInfo.graphicsMemorySize <= 256)
		{
			RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 250f;
		}
		else if (SystemInfo.graphicsMemorySize > 257)
		{
			RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 500f;
		}

		StartCoroutine("simplestart");
	}

	/// <summary>
	/// The current vehicle is deactivated before vehicleNo changes; reversing these steps would
	/// turn off the new vehicle instead. isKinematic is cleared so the tank truck can move even if
	/// it was frozen.
	/// </summary>
	public void TankTruckActiveMiddle()
	{
		vehicle[GameConstants.vehicleNo].SetActive(false);
		GameConstants.vehicleNo = 4;
		vehicle[GameConstants.vehicleNo].SetActive(true);
		vehicle[GameConstants.vehicleNo].transform.position = trailertruckspawn.position;
		vehicle[GameConstants.vehicleNo].transform.eulerAngles = trailertruckspawn.transform.eulerAngles;
		vehicle[GameConstants.vehicleNo].GetComponent<Rigidbody>().isKinematic = false;
		RcMainCam.SetActive(true);
		RcMainCam.GetComponent<RCC_Camera>().SetPlayerCar(vehicle[GameConstants.vehicleNo]);
		if (SystemInfo.graphicsMemorySize <= 256)
		{
			RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 250f;
		}
		else if (SystemInfo.graphicsMemorySize > 257)
		{
			RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 500f;
		}
	}

	/// <summary>
	/// Same deactivate-then-reassign order. The ship camera and submarine controls are turned off
	/// and the RCC camera, controls and gameplay buttons are turned on.
	/// </summary>
	public void TrailerTruck()
	{
		vehicle[GameConstants.vehicleNo].SetActive(false);
		GameConstants.vehicleNo = 2;
		vehicle[GameConstants.vehicleNo].SetActive(true);
		vehicle[GameConstants.vehicleNo].transform.position = trailertruckspawn.position;
		vehicle[GameConstants.vehicleNo].transform.eulerAngles = trailertruckspawn.transform.eulerAngles;
		shipCamera.SetActive(false);
		submarineControls.SetActive(false);
		RcMainCam.SetActive(true);
		RcMainCam.GetComponent<RCC_Camera>().SetPlayerCar(vehicle[GameConstants.vehicleNo]);
		Rcccontrol.SetActive(true);
		ButtonsActive();
		if (SystemInfo.graphicsMemorySize <= 256)
		{
			RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 250f;
		}
		else if (SystemInfo.graphicsMemorySize > 257)
		{
			RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 500f;
		}
	}

	/// <summary>
	/// The bus spawns at trailertruckspawn and relies on simplestart to enable its controls.
	/// </summary>
	public void BusActive()
	{
		Debug.Log("bus level");
		GameConstants.vehicleNo = 6;
		vehicle[GameConstants.vehicleNo].SetActive(true);
		vehicle[GameConstants.vehicleNo].SetActive(true);
		RcMainCam.SetActive(true);
		vehicle[GameConstants.vehicleNo].transform.position = trailertruckspawn.position;
		vehicle[GameConstants.vehicleNo].transform.eulerAngles = trailertruckspawn.transform.eulerAngles;
		RcMainCam.GetComponent<RCC_Camera>().SetPlayerCar(vehicle[GameConstants.vehicleNo]);

		StartCoroutine("simplestart");
	}
}
