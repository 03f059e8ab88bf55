/*
 * Drives single level scripts through the Play helper and checks their visible effects: light,
 * weather, the submarine, traffic, triggers, walking criminals, a cut scene, moving props,
 * control-button tilts and truck colours. Each test launches and enters a level, advances time
 * with Play.Lines, and reads objects by name, by type through Play.Find, or through the Gsh and
 * Larch singletons.
 */
using CnControls;
using SWS;
using UnityEngine;
using Xunit;

public class LevelScriptsTests
{
	static Gameplay_Script_Handler Gsh => Gameplay_Script_Handler.gsh;
	static LevelsArchitecture Larch => LevelsArchitecture.larch;
	/// <summary>
	/// GameObject.Find only returns objects active in the hierarchy, so this throws for a hidden
	/// object.
	/// </summary>
	static Transform Named(string name) => GameObject.Find(name).transform;

	[Fact]
	public void DayLightTurnsBrightensThenDimsPastNinetyDegrees()
	{
		Play.Launch();
		Play.Level(1);
		var sun = Gsh.lts.directionalLight;
		// Between 3 and 4 seconds, the sun turns further and brightens. Between 6 and 7 seconds,
		// toggle_sunlight is set and the light dims.
		Play.Lines("wait 3");
		float intensity = sun.GetComponent<Light>().intensity;
		float angle = sun.transform.eulerAngles.x;
		Play.Lines("wait 1");
		Assert.True(sun.transform.eulerAngles.x > angle);
		Assert.True(sun.GetComponent<Light>().intensity > intensity);
		Play.Lines("wait 2");
		intensity = sun.GetComponent<Light>().intensity;
		Play.Lines("wait 1");
		Assert.True(Gsh.lts.toggle_sunlight);
		Assert.True(sun.GetComponent<Light>().intensity < intensity);
	}

	[Fact]
	public void WeatherSetsSkyAndRainOnlyWhenRainy()
	{
		Play.Launch(6);
		Play.Select(6);
		Play.Lines("wait 0.1");
		bool rainy = false, dry = false;
		// The weather is picked at random, so the level is restarted up to 60 times until both a
		// rainy and a dry pick have been seen. The chosen weather is found by matching the current
		// skybox.
		for (int i = 0; i < 60 && !(rainy && dry); i++)
		{
			var weather = Play.Find<WeatherSystem>();
			var chosen = System.Array.Find(weather.weathers, w => w.skybox == RenderSettings.skybox);
			Assert.Equal(chosen.equatorGradient.g, RenderSettings.ambientEquatorColor.g);
			bool rain = chosen.weatherType == WeatherSystem.WeatherType.Rainy;
			Assert.All(weather.Rain, f => Assert.Equal(rain, f.enabled));
			Assert.Equal(rain, weather.rainsound.isPlaying);
			rainy |= rain;
			dry |= !rain;
			Play.Lines("Gameplay_Script_Handler.restart_game_play", "wait 0.1");
		}
		Assert.True(rainy && dry);
	}

	[Fact]
	public void ShipDivesRisesToItsLimitAndMovesOnlyUnderwater()
	{
		Play.Launch(2);
		Play.Level(2);
		var ship = Larch.submarine.transform;
		var body = Larch.submarine.GetComponent<Rigidbody>();
		var camera = ship.GetComponent<SubmarineController>().subMarineCamera;
		Assert.True(body.isKinematic);
		// At the surface, pressing up with the stick forward leaves y and z at 0 but makes the
		// body non-kinematic.
		Play.Lines("SubmarineController.UpBtnPressed", "stick 0 1", "wait 1");
		Assert.Equal(0, ship.position.y);
		Assert.Equal(0, ship.position.z);
		Assert.False(body.isKinematic);
		Play.Lines("stick 0 0", "SubmarineController.UpBtnReleased", "SubmarineController.DownBtnPressed", "wait 2", "SubmarineController.DownBtnReleased");
		// Two seconds of diving take the ship below y -32. Moving forward there widens the
		// camera's field of view by over 2 degrees and covers more than 9 units in the second
		// second.
		Assert.True(ship.position.y < -32);
		float fov = camera.fieldOfView;
		Play.Lines("stick 0 1", "wait 1");
		Assert.True(camera.fieldOfView > fov + 2);
		float z = ship.position.z;
		Assert.True(z > 0);
		Play.Lines("wait 1");
		Assert.True(ship.position.z - z > 9);
		Play.Lines("stick 0 0", "wait 1");
		// When the stick is released, the field of view returns to its resting value within two
		// decimal places.
		Assert.Equal(fov, camera.fieldOfView, 2);
		Play.Lines("stick 1 -1", "wait 1");
		// One second of full right and back turns the ship about 30 degrees while it gains under
		// 19 units of z.
		Assert.InRange(ship.eulerAngles.y, 29, 32);
		Assert.True(ship.position.z < z + 19);
		Play.Lines("stick 0 0", "SubmarineController.UpBtnPressed", "wait 3");
		// Three seconds of rising stop at the limit y -2, compared to the nearest whole number.
		Assert.Equal(-2, ship.position.y, 0);
	}

	[Theory]
	[InlineData("TrafficCar")]
	[InlineData("TrafficVehicle")]
	public void TrafficHaltsWhileThePlayerIsInItsTrigger(string car)
	{
		Play.Launch(3);
		Play.Level(3);
		var wheels = Named(car).GetChild(0);
		float z = Named(car).position.z;
		Play.Lines("enter " + car, "stay " + car + " 1");
		Assert.True(Named(car).GetComponent<splineMove>().paused);
		// While paused, the car's z must hold to the nearest whole unit and every wheel animation
		// must stop. One second after exit, it has moved over 4 units.
		Assert.Equal(z, Named(car).position.z, 0);
		for (int i = 0; i < wheels.childCount; i++) Assert.False(wheels.GetChild(i).GetComponent<Animation>().isPlaying);
		Play.Lines("exit " + car, "wait 1");
		Assert.True(Named(car).position.z > z + 4);
		for (int i = 0; i < wheels.childCount; i++) Assert.True(wheels.GetChild(i).GetComponent<Animation>().isPlaying);
	}

	[Fact]
	public void LevelTriggersShowTheirObjects()
	{
		Play.Launch(3);
		Play.Level(3);
		var stuff = Play.Find<basetriger>().basestuff;
		Play.Lines("enter BaseTrigger");
		Assert.True(stuff.activeSelf);
		Play.Lines("exit BaseTrigger", "enter SheetTrigger", "exit SheetTrigger");
		Assert.False(stuff.activeSelf);
		Assert.True(GameObject.Find("LiveCharacter"));
		Play.Lines("enter RampTrigger");
		Assert.True(GameObject.Find("Ramp") && GameObject.Find("SliderPlane"));
		// Entering the ramp trigger shows the ramp and slider plane and removes or hides the
		// trigger itself.
		Assert.Null(GameObject.Find("RampTrigger"));
	}

	[Fact]
	public void CriminalsWalkToTheirPivotsAndAreHiddenAtTheStand()
	{
		Play.Launch();
		Play.Level(1);
		Play.Lines("enter Parking1", "stay Parking1 2.5", "wait 8", "Gameplay_Script_Handler.Ok_dailoug_pressed", "enter Parking2", "stay Parking2 2.5", "wait 3");
		var first = Named("Criminal1");
		var second = Named("Criminal2");
		// The two criminals walk forward in z but to opposite sides in x.
		Assert.True(first.position.x > 1 && first.position.z > 1);
		Assert.True(second.position.x < -1 && second.position.z > 1);
		Play.Lines("enter PassengerDestroy Criminal1", "enter PassengerDestroy");
		Assert.False(first.gameObject.activeSelf);
		Assert.True(Larch.vehicle[6].activeSelf);
	}

	[Fact]
	public void SubmarineCutSceneShowsCharacterAfterFourteenSeconds()
	{
		Play.Launch(2);
		Play.Select(2);
		// The character appears between 13.9 and 14.1 seconds, while the jeep is hidden.
		Play.Lines("wait 13.9");
		var cut = Play.Find<SubmirineCutSceneHandler>();
		Assert.False(cut.character.activeSelf);
		Play.Lines("wait 0.2");
		Assert.True(cut.character.activeSelf);
		Assert.False(cut.jeep.activeSelf);
	}

	[Fact]
	public void PropsMoveAndTurn()
	{
		Play.Launch(6);
		Play.Level(6);
		var drop = Named("Drop").position.z;
		var sky = Named("SkyDome").eulerAngles.z;
		Named("TrafficCarTire").eulerAngles = new Vector3(0, 0, 0);
		var wheel = Larch.vehicle[0].transform.GetChild(0);
		wheel.GetComponent<WheelCollider>().rpm = 60;
		wheel.eulerAngles = new Vector3(0, 0, 0);
		Play.Lines("wait 0.05");
		// All expected values fit 4/60 s of motion. The drop moves 1 unit a second, the sky dome
		// half that, and the tyre 900 degrees a second. A wheel at 60 rpm turns 360 degrees a
		// second, giving 24 degrees.
		Assert.Equal(drop + 4 / 60f, Named("Drop").position.z, 3);
		Assert.Equal(sky + 4 / 120f, Named("SkyDome").eulerAngles.z, 3);
		Assert.Equal(60, Named("TrafficCarTire").eulerAngles.x, 1);
		Assert.Equal(24, wheel.eulerAngles.x, 1);
		Assert.Equal(270, Named("Windmill").eulerAngles.x);
	}

	[Fact]
	public void DrivingButtonsTiltAndHandbrakeSounds()
	{
		Play.Launch(6);
		Play.Level(6);
		Play.Lines("carcontrolbuttonsanim.racedown Accelerator", "carcontrolbuttonsanim.rightbuttondown SteerRight", "carcontrolbuttonsanim.handbrakedown Handbrake", "wait 1");
		// Held buttons tilt to 45 degrees on x, -45 (315) on y and -15 (345) on z. The brake is
		// checked mid-return, and released buttons settle back to 0 within a second.
		Assert.Equal(45, Named("Accelerator").eulerAngles.x, 1);
		Assert.Equal(315, Named("SteerRight").eulerAngles.y, 1);
		Assert.Equal(345, Named("Handbrake").eulerAngles.z, 1);
		Assert.True(Play.Find<carcontrolbuttonsanim>().HandBrakeSound.isPlaying);
		Play.Lines("carcontrolbuttonsanim.raceup Accelerator", "carcontrolbuttonsanim.allbutton Brake");
		Assert.InRange(Named("Brake").eulerAngles.z, 85, 90);
		Play.Lines("wait 1");
		Assert.Equal(0, Named("Accelerator").eulerAngles.x, 1);
		Assert.Equal(0, Named("Brake").eulerAngles.z, 1);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(2)]
	public void TruckTakesTheSelectedTrucksColours(int truck)
	{
		// TruckSelected picks the colour index. That material must fill slot 0 of the second
		// child, slot 1 of the third and slot 4 of the fourth.
		Play.Launch(6, () => PlayerPrefs.SetInt("TruckSelected", truck));
		Play.Level(6);
		var parts = Larch.vehicle[0].transform;
		var colors = parts.GetChild(1).GetComponent<truckcolor>().colors;
		Assert.Same(colors[truck], parts.GetChild(1).GetComponent<Renderer>().materials[0]);
		Assert.Same(colors[truck], parts.GetChild(2).GetComponent<Renderer>().materials[1]);
		Assert.Same(colors[truck], parts.GetChild(3).GetComponent<Renderer>().materials[4]);
	}
}
