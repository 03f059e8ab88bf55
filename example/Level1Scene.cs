/*
 * Builds the Level1 scene's object tree with Game's New, Add and Panel helpers, then wires the
 * objects into each other's fields. Gameplay_Script_Handler on GameplayManager holds the sound,
 * dialogs, cameras, vehicles and the eight-slot level array. Each level's LevelsArchitecture holds
 * the shared vehicles, controls, cameras and helicopter. Build runs after Game.Build has emptied
 * screens, bindings and buttons, so the Panel calls and the single buttons entry here make up the
 * scene's reported dialogs and gated taps. Parents are made before their children, and Paint and
 * the truck wheel find vehicle parts by child index, so they must come after the loop that adds
 * the parts.
 */
using CnControls;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using static Game;

/// <summary>
/// Builds the Level1 scene as its scene file holds it: the gameplay handler, its dialogs, the seven
/// levels, the vehicles, cameras, traffic, triggers and props. Art is blank.
/// </summary>
public static class Level1Scene
{
	/// <summary>
	/// The order sets roles by index: 0 (Truck) becomes gsh.Truck and is painted, 2 (TrailerTruck)
	/// is every level's la.Truck, 5 (Ship) carries the submarine controls, and 6 (Bus) goes to
	/// PassengerDestroy.
	/// </summary>
	static readonly string[] VehicleNames = { "Truck", "Jeep", "TrailerTruck", "Tank", "TankTruck", "Ship", "Bus" };
	/// <summary>
	/// Indexed by level number, so level n reads LevelTimes[n]; for example, Level5 gets 90. The
	/// loop below starts at 1, so entry 0 is never read.
	/// </summary>
	static readonly float[] LevelTimes = { 0, 120, 150, 120, 150, 90, 120, 180 };

	public static void Build()
	{
		// A plain root object; every HUD panel, button and text below is parented under it.
		var canvas = New("Canvas");
		var sound = Add<soundManagerGamePlay>("SoundManager");
		sound.gp = Add<AudioSource>("GameplayMusic", sound.gameObject);
		sound.buttonClicked = Add<AudioSource>("ButtonClickSound", sound.gameObject);
		sound.levelComplete = Add<AudioSource>("LevelCompleteSound", sound.gameObject);
		sound.levelFail = Add<AudioSource>("LevelFailSound", sound.gameObject);
		sound.objDialogue = Add<AudioSource>("DialogueSound", sound.gameObject);

		var manager = New("GameplayManager");
		// The handler and the timer share this GameObject, which is also what each level gets as
		// GamePlayScript.
		var gsh = manager.AddComponent<Gameplay_Script_Handler>();
		var timer = manager.AddComponent<TimeScript>();
		timer.TimerText = Add<Text>("TimerText", canvas);
		timer.mm_ss = true;
		timer.Stop = true;
		gsh.soundManagerGamePlayHandler = sound;
		gsh.ButtonClick = sound.buttonClicked;
		gsh.GP_sound = sound.gp.gameObject;
		gsh.LevelfailSound = sound.levelFail.gameObject;
		gsh.LevelCompletelSound = sound.levelComplete.gameObject;
		gsh.HornSound = Add<AudioSource>("HornSound", sound.gameObject);
		gsh.skyboxrotation = true;
		gsh.objective_dailoug = Panel("ObjectiveDialog", canvas);
		// OkButton is not entered in Game.buttons, so it gates no tap.
		New("OkButton", gsh.objective_dailoug);
		Add<Text>("ObjectiveText", New("ObjectivePanel", gsh.objective_dailoug));
		// The four gameplay buttons are plain active objects: they are not Panels, so Show never
		// lists them, and they gate no tap. gp_4 is also every level's resetButton.
		gsh.gp_1 = New("PauseButton", canvas);
		gsh.gp_2 = New("CameraButton", canvas);
		gsh.gp_3 = New("HornButton", canvas);
		gsh.gp_4 = New("ResetButton", canvas);
		gsh.pause_dailoug = Panel("PauseDialog", canvas);
		gsh.level_fail = Panel("LevelFailDialog", canvas);
		gsh.level_complete = Panel("LevelCompleteDialog", canvas);
		gsh.nextbutton = New("NextButton", gsh.level_complete);
		// The key has Tap's "Class.method" form. With this key present, a typed
		// next_button_pressed runs only while NextButton is active in the hierarchy, that is while
		// LevelCompleteDialog is shown. NextButton has no Button component, so interactable never
		// applies.
		buttons["Gameplay_Script_Handler.next_button_pressed"] = gsh.nextbutton;
		gsh.RateUsDialogue = Panel("RateUsDialog", canvas);
		gsh.camPos = New("CamPos");
		var props = New("Props");
		gsh.LevelProps = new[] { New("Barrels", props), New("Crates", props), New("Sandbags", props) };

		var rain = new CameraFilterPack_Atmosphere_Rain_Pro_3D[3];
		var cameras = new GameObject[3];
		string[] cameraNames = { "MainCamera", "SecondCamera", "ThirdCamera" };
		// Three cameras, each with an AudioListener and a rain filter. Only MainCamera (i == 0)
		// starts active, and the three filters are passed to WeatherSystem as its Rain array.
		for (int i = 0; i < 3; i++)
		{
			cameras[i] = New(cameraNames[i], null, i == 0);
			cameras[i].AddComponent<Camera>();
			cameras[i].AddComponent<AudioListener>();
			rain[i] = cameras[i].AddComponent<CameraFilterPack_Atmosphere_Rain_Pro_3D>();
		}
		gsh.main_camera = cameras[0];
		gsh.second_camera = cameras[1];
		gsh.third_camera = cameras[2];
		// Matches the three cameras built above.
		gsh.totalCamerasUsed_MainCameras = 3;

		gsh.lts = Add<LevelTimer_System>("LevelTimer_System");
		gsh.lts.directionalLight = New("DirectionalLight", gsh.lts.gameObject);
		// The light starts at half intensity and is pitched 50 degrees down about x.
		gsh.lts.directionalLight.AddComponent<Light>().intensity = 0.5f;
		gsh.lts.directionalLight.transform.eulerAngles = new Vector3(50, 0, 0);
		gsh.lts.directionalLight_Rotation_TimingLevel = 5;
		gsh.lts.dividingFactor = 0.05f;
		gsh.lts.factor_ForIntensity = 0.06f;

		var weather = Add<WeatherSystem>("WeatherSystem");
		weather.Rain = rain;
		weather.rainsound = Add<AudioSource>("RainSound", weather.gameObject);
		weather.weathers = new WeatherSystem.Weather[5];
		// One weather per WeatherType value 0 to 4, cast from the index. The gradients put the
		// index on one channel each; for i = 2 they are sky (2,0,0), equator (0,2,0) and ground
		// (0,0,2).
		for (int i = 0; i < 5; i++)
		{
			var type = (WeatherSystem.WeatherType)i;
			weather.weathers[i] = new WeatherSystem.Weather { weatherType = type, skybox = Blank(type + "Sky"), skyGradient = new Color(i, 0, 0), equatorGradient = new Color(0, i, 0), groundGradient = new Color(0, 0, i) };
		}

		var vehicles = new GameObject[7];
		for (int v = 0; v < 7; v++)
		{
			// Every vehicle starts inactive at the root and is tagged Player.
			var vehicle = vehicles[v] = New(VehicleNames[v], null, false);
			vehicle.tag = "Player";
			// Only the Truck (v == 0) gets a kinematic Rigidbody.
			vehicle.AddComponent<Rigidbody>().isKinematic = v == 0;
			vehicle.AddComponent<RCC_CarControllerV3>();
			vehicle.AddComponent<Collider>();
			// Nine parts per vehicle, in creation order as children 0 to 8; only Part8 starts
			// inactive. The Truck's child 0 later gets the wheel collider, and children 1 to 3 are
			// painted.
			for (int c = 0; c < 9; c++) New(VehicleNames[v] + "Part" + c, vehicle, c != 8);
		}
		gsh.Truck = vehicles[0];
		Paint(vehicles[0]);

		// RCCCamera, ShipCamera and HeliCamera are all tagged MainCamera and all start inactive;
		// the driving camera's Camera sits one level down, under Pivot.
		var rcc = New("RCCCamera", null, false);
		rcc.tag = "MainCamera";
		rcc.AddComponent<RCC_Camera>();
		gsh.Rcc_maincamera = rcc;
		Add<Camera>("Camera", New("Pivot", rcc));
		var shipCamera = New("ShipCamera", null, false);
		shipCamera.tag = "MainCamera";
		var ship = vehicles[5];
		gsh.submirine = ship;
		ship.AddComponent<RadarSystem>();
		var driving = Panel("DrivingControls", canvas);
		driving.AddComponent<carcontrolbuttonsanim>().HandBrakeSound = Add<AudioSource>("HandBrakeSound", driving);
		var drivingButtons = new[] { New("Accelerator", driving, false), New("Brake", driving, false), New("SteerLeft", driving, false), New("SteerRight", driving, false), New("Handbrake", driving, false) };
		var shipControls = Panel("ShipControls", canvas);
		var shipButtons = new[] { New("ShipForward", shipControls, false), New("ShipBack", shipControls, false), New("ShipUp", shipControls, false), New("ShipDown", shipControls, false) };
		var submarine = ship.AddComponent<SubmarineController>();
		submarine.Movable = ship;
		// The Ship's own Rigidbody, which is not kinematic because only index 0 is.
		submarine.Submarine = ship.GetComponent<Rigidbody>();
		// This is the only SimpleJoystick either scene builds, so in Level1 the typed "stick" line
		// moves this one.
		submarine.Joystick = Add<SimpleJoystick>("Joystick", shipControls);
		submarine.subMarineCamera = shipCamera.AddComponent<Camera>();
		submarine.ForwardSpeed = 10;
		submarine.BackWardSpeed = 5;
		submarine.turnSpeed = 30;
		submarine.UpSpeed = 20;
		submarine.DownSpeed = 20;
		submarine.forwardStart = 9;

		var heliData = New("HelicopterData", null, false);
		// Helicopter is active itself but sits under the inactive HelicopterData, so it stays out
		// of the hierarchy until its parent is switched on.
		var heli = New("Helicopter", heliData);
		heli.tag = "Player";
		heli.AddComponent<Rigidbody>();
		heli.AddComponent<Collider>();
		New("HeliCamera", heli, false).tag = "MainCamera";
		var heliSpawn = New("HelicopterSpawn");
		heliSpawn.transform.position = new Vector3(0, 40, -20);
		var heliControls = Panel("HeliControls", canvas);
		var arrow = New("Arrow").AddComponent<Arrowm>();
		var heliArrow = New("HeliArrow").AddComponent<LookAtTargetController>();
		// A single parking bar for every Parking spot, handed out by Spot. It starts hidden and
		// empty, and it is added to screens directly so Show lists it whenever it is active.
		var bar = Add<Image>("ParkingBar", canvas, false);
		bar.fillAmount = 0;
		screens.Add(bar.gameObject);
		// Passed on as PassengerDestroy's DestinationStand below.
		var busPivot = New("BusPivotLookAt");
		busPivot.transform.position = new Vector3(10, 0, 10);
		New("PivotForSeeing").transform.position = new Vector3(-10, 0, 10);

		// Eight slots so the index equals the level number. Level0 is a bare inactive object with
		// no LevelsArchitecture.
		gsh.totalLevels = new GameObject[8];
		gsh.totalLevels[0] = New("Level0", null, false);
		for (int n = 1; n <= 7; n++)
		{
			var level = gsh.totalLevels[n] = New("Level" + n, null, false);
			var la = level.AddComponent<LevelsArchitecture>();
			la.timerval = LevelTimes[n];
			// Every level shares this same array, not a copy. The level's Truck is the
			// TrailerTruck, while the handler's Truck is index 0.
			la.vehicle = vehicles;
			la.Truck = vehicles[2];
			la.RcMainCam = rcc;
			la.shipCamera = shipCamera;
			la.submarine = ship;
			la.submarineControls = shipControls;
			la.shipGP_Buttons = shipButtons;
			la.Rcccontrol = driving;
			la.GpButtons = drivingButtons;
			la.Helicontrol = heliControls;
			la.HelicopterData = heliData;
			la.HeliModal = heli;
			la.Helicopter = heli;
			la.HelicopterSpawnPos = heliSpawn;
			la.HeliArrow = heliArrow.gameObject;
			la.arrow = arrow.gameObject;
			la.GamePlayScript = manager;
			la.resetButton = gsh.gp_4;
			la.middleparking = "Well done! Now drive on to the next parking spot.";
			// Levels 2 to 5 start with the cut scene active and SceneStart inactive, and levels 1,
			// 6 and 7 start the other way; for n = 3, CutScene3 is on and SceneStart3 off.
			bool cut = n >= 2 && n <= 5;
			la.cutScene = New("CutScene" + n, level, cut);
			la.SceneStart = New("SceneStart" + n, level, !cut);
			la.cutSceneDelay = 5;
			la.truckspawn = New("TruckSpawn" + n, level).transform;
			la.trailertruckspawn = New("TrailerTruckSpawn" + n, level).transform;
			// Levels sit at the root at the origin, so this world position is also the local one.
			la.trailertruckspawn.position = new Vector3(20, 0, 0);
			la.DummyTruck = New("DummyTruck" + n, level);
			la.jeep = New("LevelJeep" + n, level);
			la.DummyHeli = New("DummyHeli" + n, level);
			// Two spots per level. The first is active at build only in levels 1 and 5. The second
			// starts inactive, is marked last, and is named LandingPad in level 5 and Parking2
			// elsewhere; for n = 5 both Parking1 and LandingPad exist, but only Parking1 is on.
			la.ParkingObjects = new[] { Spot("Parking1", level, n == 1 || n == 5, false, bar), Spot(n == 5 ? "LandingPad" : "Parking2", level, false, true, bar) };
			la.ParkingObjects[0].transform.position = new Vector3(0, 0, 50);
			la.ParkingObjects[1].transform.position = new Vector3(50, 0, 50);
		}
		// Only Level1 gets criminals. They start inactive under that level, and only its
		// LevelsArchitecture is given the group.
		var criminals = New("Criminals", gsh.totalLevels[1], false);
		for (int i = 0; i < 2; i++)
		{
			var walker = Add<LookAt>("Criminal" + (i + 1), criminals);
			walker.tag = "criminal";
			walker.anim = walker.gameObject.AddComponent<Animator>();
			walker.gameObject.AddComponent<Collider>();
			// Only the second criminal has isDestinationStand set.
			walker.isDestinationStand = i == 1;
		}
		gsh.totalLevels[1].GetComponent<LevelsArchitecture>().criminals = criminals;
		// The submarine cut scene and its jeep and character live under Level2, so they switch
		// with that level.
		var cutScene = Add<SubmirineCutSceneHandler>("SubmarineCutScene", gsh.totalLevels[2]);
		cutScene.jeep = New("CutSceneJeep", gsh.totalLevels[2]);
		cutScene.character = New("CutSceneCharacter", gsh.totalLevels[2], false);

		// A TrafficCar with 4 wheel animations at x = 30 and a TrafficVehicle with 10 at x = -30,
		// each with its own path follower.
		var car = Traffic<trafficcarScript>("TrafficCar", 4, new Vector3(30, 0, 0));
		Traffic<TrafficMovementHandler>("TrafficVehicle", 10, new Vector3(-30, 0, 0));
		// Added after TrafficCarWheels, so this tire object is the car's child 1.
		Add<TireRotation>("TrafficCarTire", car).OnWayPoint = true;
		// Child 0 of the Truck is TruckPart0; it gets the WheelCollider that its TireRotation
		// reads.
		var truckWheel = vehicles[0].transform.GetChild(0).gameObject;
		truckWheel.AddComponent<TireRotation>().Wheel = truckWheel.AddComponent<WheelCollider>();

		Add<basetriger>("BaseTrigger").basestuff = New("BaseStuff", null, false);
		Add<TrigerSheetCollider>("SheetTrigger").LiveCharcter = New("LiveCharacter", null, false);
		var ramp = Add<truckAnimScript>("RampTrigger");
		ramp.Ramp = New("Ramp", null, false);
		ramp.SliderPlane = New("SliderPlane", null, false);
		var passengers = Add<PassengerDestroy>("PassengerDestroy");
		passengers.Bus = vehicles[6];
		passengers.DestinationStand = busPivot;
		// The water trigger is handed the gameplay handler directly, not looked up.
		Add<Water_TriggreScript>("Water").Gameplay_Script_handler = gsh;
		Add<ShipCollideScript>("ShipObstacle");
		// The snow effect is a separate root object, referenced from the trigger.
		Add<Snowfalltriger>("SnowTrigger").SnowFallinghandler = Add<SnowFalling>("Snow");
		Add<DropMoveTo>("Drop");
		Add<rotatingyaxis>("Windmill");
		Add<skyrotatingscript>("SkyDome");
	}

	static Material Blank(string name)
	{
		// A material that carries only its name, so weathers and paint slots can be told apart.
		return new Material { name = name };
	}

	static GameObject Spot(string name, GameObject level, bool active, bool last, Image bar)
	{
		// Each spot's Parking component is on a new object under its level, and all spots point at
		// the same ParkingBar object.
		var spot = Add<Parking>(name, level, active);
		spot.last = last;
		spot.ParkingBar = bar.gameObject;
		return spot.gameObject;
	}

	/// <summary>
	/// A traffic car on its path, with its wheel animations playing under its first child.
	/// </summary>
	static GameObject Traffic<T>(string name, int wheels, Vector3 at) where T : MonoBehaviour, new()
	{
		var car = Add<T>(name).gameObject;
		car.transform.position = at;
		car.AddComponent<splineMove>();
		var body = New(name + "Wheels", car);
		// Play runs at build, so every wheel animation reports playing from the start.
		for (int i = 0; i < wheels; i++) Add<Animation>(name + "Wheel" + i, body).Play();
		return car;
	}

	/// <summary>
	/// The truck's body, front and side bars take their colour from the selected truck.
	/// </summary>
	static void Paint(GameObject truck)
	{
		// One array of three materials is shared by all three colour components. The renderers
		// hold one, two and five material slots.
		var colors = new[] { Blank("Green"), Blank("Sand"), Blank("Grey") };
		var body = truck.transform.GetChild(1).gameObject.AddComponent<Renderer>();
		body.materials = new[] { Blank("Body") };
		body.gameObject.AddComponent<truckcolor>().colors = colors;
		var front = truck.transform.GetChild(2).gameObject.AddComponent<Renderer>();
		front.materials = new[] { Blank("Chrome"), Blank("Front") };
		front.gameObject.AddComponent<front_BodyColorChange>().colors = colors;
		var side = truck.transform.GetChild(3).gameObject.AddComponent<Renderer>();
		side.materials = new[] { Blank("Glass"), Blank("Tyre"), Blank("Rim"), Blank("Lamp"), Blank("SideBar") };
		side.gameObject.AddComponent<SideBarColorChange>().colors = colors;
	}
}
