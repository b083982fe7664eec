//... The game's two scenes, built in code as the engine's editor holds them: an object for each
//... script, and the links that the scripts use.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using EVP;

/// <summary>
/// Each builder runs inside Engine.LoadLevel while Engine.objects is the new scene's empty list. It
/// makes named objects through Obj, adds scripts through Script and links the objects the scripts
/// share, and then Fill links every public field still null.
/// </summary>
public static class Scenes
{
	//... the floor that each level's objective text names, by Level-1
	static readonly int[] levelFloors = { 1, 2, 3, 4, 5, 6, 5, 4, 3, 2, 1, 2, 3, 4, 5, 6, 5, 4, 3, 2 };

	//... shown when the scene opens; the rest (dialogues, panels, markers) start hidden
	static readonly string[] shown = { "Music", "SFX", "WaterFall", "RateUsButton", "removeAdsButton", "MainCamera", "GuideArrow", "RaceButton", "BrakeButton", "CarGate", "ForkLifterCar" };

	//... objects whose clips the scripts play, with the clip an object plays when none is set
	static readonly string[] animated = { "ValetBoy", "CarEngine:Door_Open", "CarDriver", "DriverCamera:Driver_Entry", "MaleCharacter", "FemaleCharacter", "LiftBoyEntering", "LiftBoyExiting", "FakeLift", "TollBooth", "ParkingGate", "Vehicles0", "Vehicles1", "Vehicles2", "Vehicles3", "CarModel0:Exit_Car", "CarModel1:Exit_Car", "CarModel2:Exit_Car", "CarModel3:Exit_Car", "CarModel4:Exit_Car" };

	//... array fields filled by name, with their lengths: name0, name1...
	static readonly (string name, int length)[] arrays = { ("Vehicles", 4), ("ForkLifterObjectives", 4), ("CustomerVoices", 5), ("ParkedCars", 7), ("CarDummies", 5), ("CarModel", 5), ("Cars", 3), ("People", 3), ("Dummies", 3), ("LiftExitPositions", 7), ("LiftEnterPositions", 7), ("FloorSounds", 7), ("FloorNumberImages", 7), ("ClickedFloor", 7) };

	public static void Register()
	{
		// Engine.LoadLevel calls these builders by name; registering a name again replaces its
		// builder.
		Engine.scenes["Menu"] = Menu;
		Engine.scenes["GamePlay"] = GamePlay;
	}

	static void Menu()
	{
		Script<MenuManager>("MenuManager");
		Script<SettinsScript>("SettinsScript");
		Script<aboutUsScript>("aboutUsScript");
		Script<RateUsHandler>("RateUsHandler");
		Script<removeAds>("removeAds");
		// Fill comes last so that every script of the scene exists to be linked.
		Fill();
	}

	static void GamePlay()
	{
		// One slot per level, each the Objective object of that level's floor. Repeated floors
		// give the same object, so slots[0] and slots[10] are both Objective1.
		GameObject[] slots = levelFloors.Select(f => Obj("Objective" + f)).ToArray();
		GameObject[] floors = new GameObject[6];
		for (int f = 1; f <= 6; f++)
		{
			FloorwiseGuidingArrow floor = Script<FloorwiseGuidingArrow>("Floor" + f);
			floor.current = f;
			// All six floors share this one array, which is complete only once the loop ends.
			floor.Floors = floors;
			floor.Destination = slots;
			floors[f - 1] = floor.gameObject;
			Child(floor.gameObject, "Floor" + f + "Arrow");
			// Floor f stands at height 3f, as do its lift door, slot and lift exit: floor 4 is at
			// y 12, the ValetBoy height that LiftRide expects after riding to floor 4.
			floor.transform.position = new Vector3(0, 3 * f, 10);
			LiftEntering door = Script<LiftEntering>("LiftDoor" + f);
			door.CurrentFloor = f;
			door.transform.position = new Vector3(-20, 3 * f, 0);
			// The slot object already exists from slots above, so this adds CarParked to it and
			// hides it.
			Script<CarParked>("Objective" + f, false).transform.position = new Vector3(20, 3 * f, 10 * f);
			Obj("LiftExitPositions" + f).transform.position = new Vector3(-20, 3 * f, 2);
		}
		// The car starts hidden, and CarGate is only listed as its child, since SetParent does not
		// move a child with its parent here.
		GameObject car = Script<VehicleController>("CarEngine", false).gameObject;
		car.tag = "CarModel";
		Child(car, "CarGate").tag = "ParkingGate";
		GameObject forkLifter = Obj("ForkLifter");
		Obj("ForkLifterCar").tag = "ForkLifterCar";
		Script<ForkLiftOperator>("Fork").transform.position = new Vector3(0, 7, 0);
		Script<ForkLifterCarPlaced>("ForkLifterCarPlaced").ObjectiveCompleteDialogue = Obj("CarPlacedDialogue");

		GameManager gameManager = Script<GameManager>("GameManager");
		gameManager.Objectives = slots;
		// These are set by hand because Fill gives a script-type field the scene's first instance
		// of that type, which would put the car's pause in both fields.
		gameManager.CarPause = car.AddComponent<RigidbodyPause>();
		gameManager.ForkLifterPause = forkLifter.AddComponent<RigidbodyPause>();
		Script<VehicleManager>("VehicleManager");
		Script<GameStart>("GameStart");
		stopWatch watch = Script<stopWatch>("stopWatch");
		// The time limit per level is 40 s plus 20 s per floor, so level 1 has 60 s and level 2
		// has 80 s.
		watch.TotalTime = levelFloors.Select(f => 40f + 20 * f).ToArray();
		watch.Text_Time = Obj("StopWatchText").AddComponent<Text>();
		Script<GameFail>("GameFail");
		GameComplete complete = Script<GameComplete>("GameComplete");
		complete.TargetSlots = slots;
		complete.Car = car;
		Script<PlayerProfile>("PlayerProfile");
		Script<SoundManager>("SoundManager");
		Script<liveEnvironementHandler>("liveEnvironementHandler");
		ArrowHandlerScript arrowHandler = Script<ArrowHandlerScript>("ArrowHandlerScript");
		arrowHandler.arrow = Obj("GuideArrow");
		arrowHandler.Destination = slots;

		ArrowForValetLift valetArrow = Script<ArrowForValetLift>("ValetArrow");
		valetArrow.arrow = Child(valetArrow.gameObject, "ValetArrowHead");
		valetArrow.Objectives = slots;
		// Each level's lift door is picked by its floor, the same way as the slots.
		valetArrow.Destination = levelFloors.Select(f => Obj("LiftDoor" + f)).ToArray();
		BacktoValetPosition valetSpot = Script<BacktoValetPosition>("StartingValetBoyPosition", false);
		valetArrow.StartingPoint = valetSpot.gameObject;
		valetSpot.transform.position = new Vector3(0, 0, -10);
		valetSpot.DustParticleValetpostion = Obj("ValetPositionDust");
		valetSpot.WalkingSound = Obj("PersonWalking").AddComponent<AudioSource>();
		valetSpot.RunningSound = Obj("PersonRunning").AddComponent<AudioSource>();
		valetSpot.Arrow = valetArrow.arrow;

		GameObject valet = Script<WalkingInputController>("ValetBoy").gameObject;
		valet.tag = "Player";
		// Script on an existing object adds another component and sets the object active again, so
		// ValetBoy holds both scripts.
		TurnPlayerRL turn = Script<TurnPlayerRL>("ValetBoy");
		turn.rotationSpeedFactor = 0.2f;
		turn.enableTouch = true;
		DrivingCar driver = Script<DrivingCar>("CarDriver", false);
		driver.DriverENTRYCamera = Obj("DriverCamera");
		ExitingCar exiting = Script<ExitingCar>("ExitingCar");
		exiting.CarControls = Obj("CarControllers");
		exiting.Driver = driver.gameObject;
		exiting.DriverCamera = Obj("DriverEXITCamera");
		Script<CarController>("CarControllers", false);
		Script<ParkingGate>("ParkingGate");
		Script<ParkingExit>("ParkingExit");
		Script<PassengerExitingCar>("MaleCharacter", false);
		Script<PassengerExitingCar>("FemaleCharacter", false);

		LiftManager lift = Script<LiftManager>("LiftManager");
		lift.totalFloors = 6;
		lift.ValetController = Obj("ValetControls");
		Script<EnteringLiftAnimation>("LiftBoyEntering", false).ArrowValet = valetArrow.gameObject;
		Script<EnteringLiftAnimation>("LiftBoyExiting", false).ArrowValet = valetArrow.gameObject;
		Fill();
	}

	//... the scene's object of that name, made on first use
	static GameObject Obj(string name)
	{
		GameObject o = Engine.objects.FirstOrDefault(g => g.name == name);
		if (o == null)
		{
			o = new GameObject(name);
			// During a build Engine.Awake returns at once, so activating here calls no Awake;
			// LoadLevel wakes the active objects after the builder ends.
			o.SetActive(shown.Contains(name));
		}
		return o;
	}

	static T Script<T>(string name, bool active = true) where T : Component, new()
	{
		GameObject o = Obj(name);
		// The active argument decides over the shown list: it is true by default and false for
		// objects that wait to be shown.
		o.SetActive(active);
		// Each call adds a new component, even when the object already has one of that type.
		return o.AddComponent<T>();
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = Obj(name);
		child.transform.SetParent(parent.transform);
		return child;
	}

	//... the editor's links: each public field still empty gets the scene's instance of a script type,
	//... or the object (or its sound, text, image or input field) named as the field
	static void Fill()
	{
		// The components are snapshotted because Value may make objects and add components while
		// this runs; components added that way are not filled themselves. Value-type fields are
		// never null and keep their values, and a string field is set to null again.
		foreach (MonoBehaviour script in Engine.objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (field.GetValue(script) == null)
					field.SetValue(script, Value(field.FieldType, field.Name));
		foreach (string[] entry in animated.Select(a => a.Split(':')))
		{
			// The Animation indexer makes a clip for any name, so a default clip needs no other
			// setup.
			Animation animation = Obj(entry[0]).AddComponent<Animation>();
			if (entry.Length > 1)
				animation.clip = animation[entry[1]].clip;
		}
	}

	static object Value(Type type, string name)
	{
		// A GameObject field gets the object named as the field, made hidden when it does not
		// exist yet.
		if (type == typeof(GameObject))
			return Obj(name);
		// A script-type field gets the scene's first instance of that type, wherever it is and
		// whatever the field is called, or null if there is none.
		if (type.IsSubclassOf(typeof(MonoBehaviour)))
			return Engine.objects.Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);
		// Other components are looked up on the object named as the field and added there when
		// missing.
		if (type.IsSubclassOf(typeof(Component)))
			return Obj(name).GetComponent(type) ?? Obj(name).AddComponent(type);
		if (!type.IsArray)
			return null;
		// A name not listed in arrays gives length 0, so the field gets an empty array rather than
		// null.
		int length = arrays.FirstOrDefault(a => a.name == name).length;
		Array array = Array.CreateInstance(type.GetElementType(), length);
		// Elements are filled by name plus index, so ParkedCars gets ParkedCars0 to ParkedCars6;
		// an array of a script type gets the same first instance in every element.
		for (int i = 0; i < length; i++)
			array.SetValue(Value(type.GetElementType(), name + i), i);
		return array;
	}
}
