/*
 * Plays both scenes through Program's commands and checks what the game leaves in objects'
 * activity, texts, sounds, clips, positions, console output and PlayerPrefs. Each test starts from
 * a fresh instance whose constructor resets the shared statics and loads Menu. Load then puts a
 * chosen level in PlayerPrefs, builds a scene and runs one frame. The helpers read state by object
 * name through Program.Find, so a misspelt name fails with an ArgumentException. Expected heights
 * and limits follow from Scenes: floor f stands at y 3f, and each level allows 40 + 20 × floor
 * seconds.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using EVP;
using Xunit;

//... the engine's state is shared, so the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game's scenes through the example host's commands, from empty PlayerPrefs.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Holds this test's console output, which Printed and AboutUsLinks read.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// xUnit makes a new instance for each test, so every test starts here. PlayerPrefs are
		// cleared in memory only, ads are back on and time runs at normal speed. Output is
		// captured before Menu loads, so the menu's own prints are counted too.
		PlayerPrefs.DeleteAll();
		SelteMex.MelrovikAds.adsRemoved = false;
		Time.timeScale = 1;
		Console.SetOut(output);
		Program.Start();
	}

	static void Play(params string[] commands)
	{
		foreach (string command in commands)
			Program.Do(command);
	}

	static void Load(string scene, int level)
	{
		// The level is set before the load so the new scene's scripts find it. Outside a frame
		// LoadLevel builds at once, and the one 0.02 s frame then runs Start and the first Update.
		PlayerPrefs.SetInt("Level", level);
		Application.LoadLevel(scene);
		Play("wait 0.02");
	}

	static GameObject Obj(string name) { return Program.Find(name); }
	static bool Shown(string name) { return Obj(name).activeSelf; }
	static bool Sounds(string name) { return Obj(name).GetComponent<AudioSource>().isPlaying; }
	static bool Plays(string name, string clip) { return Obj(name).GetComponent<Animation>().IsPlaying(clip); }
	static string Text(string name) { return Obj(name).GetComponent<Text>().text; }
	static Vector3 Position(string name) { return Obj(name).transform.position; }
	/// <summary>
	/// Counts whole output lines equal to the text, ignoring a trailing carriage return from
	/// Windows line ends.
	/// </summary>
	int Printed(string line) { return output.ToString().Split('\n').Count(l => l.TrimEnd('\r') == line); }

	static bool Facing(string arrow, string target)
	{
		Vector3 forward = Obj(arrow).transform.rotation * Vector3.forward, d = Position(target) - Position(arrow);
		// The cosine between the arrow's forward (its rotation applied to z) and the direction to
		// the target must exceed 0.999, which is within about 2.6 degrees.
		return (forward.x * d.x + forward.y * d.y + forward.z * d.z) / Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z) > 0.999;
	}

	[Fact]
	public void MainMenu()
	{
		Play("wait 0.02");
		Assert.True(Shown("WaterParticles"));
		Play("click MenuManager SettingsClicked");
		Assert.True(Shown("Settings"));
		Assert.False(Shown("WaterParticles"));
		Play("click MenuManager BackClicked", "click MenuManager AboutUsClicked");
		Assert.True(Shown("AboutUs"));
		Assert.False(Shown("Settings"));
		// After wait 0.9 the menu is still loaded but the loading screen shows.
		Play("click MenuManager BackClicked", "click MenuManager PlayClicked", "wait 0.9");
		Assert.True(Shown("Loading"));
		Assert.Equal("Menu", Application.loadedLevelName);
		// The scene has changed after 1.1 s in all; a LoadLevel made during a frame takes effect
		// at that frame's end.
		Play("wait 0.2");
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void SoundSettings()
	{
		Play("wait 0.02", "click SettinsScript MusicClicked", "click SettinsScript SFXClicked");
		Assert.True(Shown("MusicOff"));
		Assert.False(Shown("SFX"));
		// Both settings are saved as 0 and carry into GamePlay, where music and SFX start off.
		Assert.Equal(0, PlayerPrefs.GetInt("Music", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("SFX", 1));
		Load("GamePlay", 1);
		Assert.False(Shown("Music"));
		Assert.True(Shown("SFXOff"));
		Assert.False(Shown("CarSounds"));
		Assert.False(Shown("ForkLifterSounds"));
		Play("click SoundManager SFXClicked");
		Assert.True(Shown("CarSounds"));
		Assert.True(Shown("ForkLifterSounds"));
		Assert.Equal(1, PlayerPrefs.GetInt("SFX", 0));
	}

	[Fact]
	public void AboutUsLinks()
	{
		foreach (string button in new[] { "facebookButtonClicked", "twitterButtonClicked", "gPlusButtonClicked", "youtubeButtonClicked", "moreButtonClicked", "trainSniper", "policeBus", "cityHeli", "armyTank" })
			Play("click aboutUsScript " + button);
		// There are nine distinct https links, one per button; Distinct stops a repeated line from
		// counting twice.
		Assert.Equal(9, output.ToString().Split('\n').Where(l => l.StartsWith("Open URL: https://")).Distinct().Count());
	}

	[Fact]
	public void RateUs()
	{
		// Level 2 is even, so the menu opens on the rate dialogue (see RateUsRules).
		Load("Menu", 2);
		Assert.True(Shown("RateUsDialogue"));
		Assert.False(Shown("WaterFall"));
		Play("click RateUsHandler RateUsClicked", "click SettinsScript RateUsClicked");
		Assert.False(Shown("RateUsDialogue"));
		// Both rate buttons open the same store page, so the line prints twice.
		Assert.Equal(2, Printed("Open URL: https://play.google.com/store/apps/details?id=com.example.carparking&hl=en"));
		Load("Menu", 2);
		Play("click RateUsHandler NeverClicked");
		Assert.Equal(1, PlayerPrefs.GetInt("RateUs", 0));
		// RateUs, saved as 1 by Never, hides both the button and the dialogue on later loads.
		Load("Menu", 2);
		Assert.False(Shown("RateUsButton"));
		Assert.False(Shown("RateUsDialogue"));
	}

	[Fact]
	public void RemoveAds()
	{
		Play("wait 0.02", "click removeAds removeAdsButtonClicked");
		Assert.Equal(1, Printed("Purchase com.example.carparking.removeads: not paid"));
		Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds", 0));
		Assert.True(Shown("removeAdsButton"));
		//... the store's own callback, which the stand-in store never makes
		Obj("removeAds").GetComponent<removeAds>().PurchaseSuccessful("com.example.carparking.removeads");
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds", 0));
		Assert.False(Shown("removeAdsButton"));
		Assert.Equal(1, Printed("All ads removed"));
		// RemoveAds survives the reload in PlayerPrefs.
		Load("Menu", 1);
		Assert.False(Shown("removeAdsButton"));
	}

	[Fact]
	public void PlayerProfile()
	{
		Load("GamePlay", 1);
		Assert.Equal("Player Name", Text("PlayerName"));
		Assert.Equal("0", Text("JobsDone"));
		Play("click GameManager EnterNameClicked");
		Assert.False(Shown("WelcomeNote"));
		Assert.True(Shown("EnterName"));
		Play("type Name Ann Lee", "click PlayerProfile okEnterNameClicked");
		Assert.False(Shown("EnterName"));
		Assert.Equal("Ann Lee", PlayerPrefs.GetString("PlayerName", ""));
		Play("click PlayerProfile EditNameClicked");
		Assert.True(Shown("EnterName"));
		// The name is kept in PlayerPrefs; jobs done reads 0 on level 1 and 3 on level 4.
		Load("GamePlay", 4);
		Assert.Equal("Ann Lee", Text("PlayerName"));
		Assert.Equal("3", Text("JobsDone"));
	}

	[Fact]
	public void JobStart()
	{
		// Dev is set before the load so that the Dev object shows.
		PlayerPrefs.SetInt("Dev", 1);
		Load("GamePlay", 1);
		Assert.True(Shown("WelcomeNote"));
		Assert.True(Sounds("WelcomeNoteSound"));
		// Level 1 is floor 1, so the objective names the First Floor and the stopwatch starts at
		// 60 (40 + 20 × 1).
		Assert.StartsWith("Park this Car with Care at the First Floor", Text("ObjectiveText"));
		Assert.True(Shown("StartDialogue"));
		Assert.True(Shown("Objective1"));
		Assert.True(Shown("CarEngine"));
		Assert.False(Shown("ForkLifter"));
		Assert.True(Shown("Cars1"));
		Assert.False(Shown("Cars0"));
		Assert.Equal("60", Text("StopWatchText"));
		Assert.True(Shown("Dev"));
		// PlayerPrefs persist through Load, and the second visit shows no welcome note.
		Load("GamePlay", 1);
		Assert.False(Shown("WelcomeNote"));
	}

	[Fact]
	public void CustomerHandsOverTheCar()
	{
		Load("GamePlay", 2);
		Play("click GameManager okStartClicked");
		Assert.True(Plays("Vehicles1", "Take 001"));
		Assert.True(Shown("MaleCharacter"));
		Assert.False(Shown("FemaleCharacter"));
		Play("wait 10.1");
		Assert.True(Sounds("CustomerVoices2"));
		Assert.True(Plays("ValetBoy", "Take_Item"));
		Assert.False(Shown("ObjectiveDialogue"));
		Play("wait 2");
		Assert.True(Shown("ObjectiveDialogue"));
		Play("click GameManager OkObjectiveClicked", "wait 1.1");
		Assert.True(Shown("ValetControls"));
		Assert.True(Shown("ValetCamera"));
		Assert.False(Shown("MaleCharacter"));
		// Level 2's limit is 80 s (40 + 20 × 2), and the text reads one second below it here.
		Assert.Equal("79", Text("StopWatchText"));
	}

	[Fact]
	public void WalkingAndGettingIn()
	{
		Load("GamePlay", 1);
		Play("click ValetBoy WalkKeyDown", "wait 1");
		Assert.True(Plays("ValetBoy", "Walk"));
		Assert.True(Sounds("PersonWalking"));
		Play("click ValetBoy WalkKeyUp", "click ValetBoy RunningKeyDown", "wait 1", "click ValetBoy RunningKeyUp");
		Assert.InRange(Position("ValetBoy").z, 3.9, 4.1);
		Assert.False(Sounds("PersonRunning"));
		// wait 0.2 is 10 frames, each seeing one finger moved 10 along x; the expected 20 degrees
		// equals 10 × 10 × the 0.2 rotationSpeedFactor that Scenes gives TurnPlayerRL.
		Play("touch 1 10", "wait 0.2", "touch 0");
		Assert.InRange(Obj("ValetBoy").transform.localEulerAngles.y, 19.9, 20.1);
		// ValetBoy is the trigger and CarEngine the other; contacts are sent only while both are
		// active, and CarEngine is shown on level 1.
		Play("enter ValetBoy CarEngine");
		Assert.True(Shown("EnteringButton"));
		Play("click ValetBoy EnterKeyPressed");
		Assert.False(Shown("ValetBoy"));
		Assert.True(Shown("CarDriver"));
		Assert.True(Plays("DriverCamera", "Driver_Entry"));
		Assert.True(Plays("CarEngine", "Door_Open"));
		Play("wait 1.1");
		Assert.True(Sounds("CarDoorOpen"));
		Assert.False(Sounds("CarDoorClose"));
		Play("wait 4");
		Assert.True(Sounds("CarDoorClose"));
		Assert.True(Shown("CarControllers"));
		Assert.True(Sounds("CarIgnitionAudio"));
		Assert.True(Shown("CarEngineAudio"));
		Assert.False(Shown("DriverCamera"));
		Assert.True(Shown("MainCamera"));
	}

	[Fact]
	public void DrivingToTheSlot()
	{
		Load("GamePlay", 3);
		Play("click CarControllers RacePressed");
		Assert.False(Shown("RaceButton"));
		Play("click CarControllers RaceReleased", "click CarControllers BrakePressed");
		Assert.True(Shown("RaceButton"));
		Assert.False(Shown("BrakeButton"));
		// Level 3 aims at floor 3; from Floor1, which is below it, the arrow points on to Floor2.
		Play("enter Floor1 CarEngine", "wait 0.02");
		Assert.False(Shown("Floor1Arrow"));
		Assert.True(Shown("ParkedCars1"));
		Assert.True(Facing("GuideArrow", "Floor2"));
		Play("enter ParkingGate CarGate", "wait 1.4");
		Assert.True(Plays("ParkingGate", "Entrance_Open"));
		Assert.False(Sounds("TollBoothSound"));
		Play("wait 0.2", "exit ParkingGate CarGate", "enter ParkingExit CarGate");
		Assert.True(Sounds("TollBoothSound"));
		Assert.True(Plays("ParkingGate", "Entrance_Close"));
		Assert.True(Plays("TollBooth", "Exit_Open"));
		Play("exit ParkingExit CarGate");
		Assert.True(Plays("TollBooth", "Exit_Close"));
		// Rolls the car 90 degrees onto its side; one frame later it stands upright with its
		// heading of 180 kept, compared exactly by Vector3's struct equality.
		Obj("CarEngine").transform.rotation = Quaternion.Euler(0, 180, 90);
		Play("wait 0.02");
		Assert.Equal(new Vector3(0, 180, 0), Obj("CarEngine").transform.rotation.eulerAngles);
	}

	[Fact]
	public void ParkingAndCompletingTheJob()
	{
		Load("GamePlay", 1);
		Play("enter Objective1 CarGate", "wait 1");
		// The image is half full after 1 s of staying in the slot, and the dialogue shows after
		// 2.1 s in all.
		Assert.InRange(Obj("ParkingImage").GetComponent<Image>().fillAmount, 0.49f, 0.51f);
		Assert.False(Shown("CarParkedDialogue"));
		Play("wait 1.1");
		Assert.True(Shown("CarParkedDialogue"));
		Assert.False(Shown("StopWatchText"));
		Play("click GameComplete GameCompletedFunction", "wait 0.02");
		// Completing level 1 saves level 2.
		Assert.Equal(2, PlayerPrefs.GetInt("Level", 1));
		Assert.True(Facing("ValetArrowHead", "LiftDoor1"));
		Assert.True(Sounds("ObjectiveCompleteMusic"));
		// The completion music gives way to the game music within 2.5 s; 2.5 s later the car is
		// replaced by a dummy at the slot, position (20, 3, 10).
		Play("wait 2.5");
		Assert.False(Sounds("ObjectiveCompleteMusic"));
		Assert.True(Sounds("GamePlayMusic"));
		Play("wait 2.5");
		Assert.False(Shown("CarEngine"));
		Assert.True(Shown("CarDummies0"));
		Assert.Equal(Position("Objective1"), Position("CarDummies0"));
		Assert.Equal("1", Text("JobsDone"));
		Assert.True(Sounds("UseLiftVoiceOver"));
		Play("wait 3.6");
		// One interstitial has been printed 8.6 s after completion; completions share the
		// game-over count with failures (see AdRule).
		Assert.Equal(1, Printed("Interstitial ad: GamePlay"));
		Play("click ExitingCar ExitClicked");
		Assert.True(Plays("CarDriver", "Exiting_Car"));
		Play("wait 5.1");
		Assert.True(Shown("ValetBoy"));
		Assert.True(Shown("ValetControls"));
		Assert.False(Shown("CarDriver"));
	}

	[Fact]
	public void LiftRide()
	{
		Load("GamePlay", 1);
		// The lift door is the trigger here and ValetBoy the other; LiftDoor2 has CurrentFloor 2
		// from Scenes, and the dialogue shows floor 2's number image.
		Play("enter LiftDoor2 ValetBoy", "click LiftManager EnterLiftClicked");
		Assert.True(Shown("LiftDialogue"));
		Assert.True(Shown("FloorNumberImages2"));
		Play("click LiftManager BackClicked");
		Assert.False(Shown("LiftDialogue"));
		Assert.True(Shown("ValetControls"));
		Play("click LiftManager EnterLiftClicked", "click LiftManager okClicked", "wait 0.5");
		Assert.False(Shown("ValetBoy"));
		Assert.True(Plays("LiftBoyEntering", "Walk"));
		Play("wait 3.1");
		Assert.True(Shown("LiftControls"));
		Assert.True(Sounds("LiftClose"));
		// Going from floor 2 to 4, floor 3's number shows after 2.1 s and floor 4's two seconds
		// later.
		Play("click LiftManager GoToFLoor 4", "wait 2.1");
		Assert.True(Shown("FloorNumberImages3"));
		Assert.True(Shown("UpArrow"));
		Play("wait 2");
		Assert.True(Shown("FloorNumberImages4"));
		Assert.False(Shown("FloorNumberImages3"));
		Play("wait 4.6");
		Assert.True(Shown("ValetBoy"));
		Assert.True(Shown("ValetControls"));
		Assert.True(Sounds("FloorSounds4"));
		// Floor 4 stands at y 12 (3 × 4) in Scenes.
		Assert.Equal(12, Position("ValetBoy").y);
		Play("click GameManager UseLiftForcely");
		Assert.True(Shown("UseLiftDialogue"));
		Play("click GameManager OkUseLiftClicked");
		Assert.False(Shown("UseLiftDialogue"));
		Assert.True(Shown("ManArrow"));
	}

	[Fact]
	public void BackToTheValetSpot()
	{
		Load("GamePlay", 1);
		Play("click GameComplete GameCompletedFunction", "wait 5.1", "click ValetBoy WalkKeyDown", "enter StartingValetBoyPosition ValetBoy");
		Assert.False(Sounds("PersonWalking"));
		Assert.False(Shown("ValetArrowHead"));
		Assert.True(Shown("LoadingScreen"));
		Play("wait 1.1");
		Assert.False(Shown("LoadingScreen"));
		Assert.StartsWith("Park this Car with Care at the Second Floor", Text("ObjectiveText"));
	}

	[Fact]
	public void ForkliftJob()
	{
		Load("GamePlay", 5);
		Assert.True(Shown("ForkLifter"));
		Assert.True(Shown("ForkLifterObjectives0"));
		Assert.True(Shown("ForkLiftControls"));
		Assert.True(Shown("ForkLifterDialogue"));
		Assert.False(Shown("CarEngine"));
		Play("click GameManager okForkLifterClicked", "click Fork LifterClicked");
		Assert.False(Shown("ForkLifterDialogue"));
		Assert.True(Shown("UpDownButtons"));
		Assert.True(Shown("forkLifterCamera"));
		Play("click Fork lifterUpPressed", "wait 1");
		Assert.True(Sounds("LifterUp"));
		// The fork starts at y 7 in Scenes; 1 s up ends between 7.7 and 7.8, and 1 s down brings
		// it back near 7.
		Assert.InRange(Position("Fork").y, 7.7, 7.8);
		Play("click Fork lifterUpReleased", "click Fork lifterDownPressed", "wait 1", "click Fork lifterDownReleased");
		Assert.False(Sounds("LifterUp"));
		Assert.InRange(Position("Fork").y, 6.9, 7.1);
		Play("click Fork LifterClicked", "enter ForkLifterCarPlaced ForkLifterCar");
		Assert.False(Shown("UpDownButtons"));
		Assert.True(Shown("CarPlacedDialogue"));
		Play("click GameManager ForklifterObjectiveComplete", "wait 0.02");
		// Completing level 5 saves level 6, which is floor 6, the Sixth Floor.
		Assert.Equal(6, PlayerPrefs.GetInt("Level", 1));
		Assert.StartsWith("Park this Car with Care at the Sixth Floor", Text("ObjectiveText"));
		// Completing level 20 wraps to level 1, which is floor 1.
		Load("GamePlay", 20);
		Play("click GameManager ForklifterObjectiveComplete", "wait 0.02");
		Assert.Equal(1, PlayerPrefs.GetInt("Level", 1));
		Assert.StartsWith("Park this Car with Care at the First Floor", Text("ObjectiveText"));
	}

	[Fact]
	public void TimeLimitAndFailure()
	{
		Load("GamePlay", 1);
		// Level 1 has 60 s: after 50.3 s the text reads 10 with the warning sound, and 9.8 s
		// later, 60.1 s in all, the time is out.
		Play("click GameManager OkObjectiveClicked", "wait 50.3");
		Assert.True(Sounds("TimeoutSound"));
		Assert.Equal("10", Text("StopWatchText"));
		Assert.False(Shown("FailDialogue"));
		Play("wait 9.8");
		Assert.True(Shown("FailDialogue"));
		Assert.False(Sounds("TimeoutSound"));
		Play("wait 1.1");
		Assert.Equal(1, Printed("Interstitial ad: GamePlay"));
		// This failure is the first game-over, so it is counted as 1 and shown an ad.
		Assert.Equal(1, PlayerPrefs.GetInt("GameOverAdCount", 0));
	}

	[Fact]
	public void PauseMenu()
	{
		Load("GamePlay", 1);
		Play("click GameManager PauseClicked");
		Assert.True(Shown("PauseDialogue"));
		Assert.True(Obj("CarEngine").GetComponent<RigidbodyPause>().paused);
		Assert.True(Obj("ForkLifter").GetComponent<RigidbodyPause>().paused);
		Assert.Equal(1, Printed("Interstitial ad: Pause"));
		// Frame multiplies each step by Time.timeScale, so Time.time stands still through wait 1
		// only while the pause holds the scale at 0.
		float time = Time.time;
		Play("wait 1");
		Assert.True(Time.time - time < 0.001);
		Play("click GameManager ResumeClicked");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("PauseDialogue"));
		Assert.False(Obj("CarEngine").GetComponent<RigidbodyPause>().paused);
		Play("click GameManager SetingsClicked");
		Assert.True(Shown("SettingsDialogue"));
		Play("click GameManager BackFromSettings", "click GameManager PauseClicked", "click GameManager RestartGame");
		// Restart and, below, Home must both leave the time scale at 1 again.
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("PauseDialogue"));
		Play("click GameManager PauseClicked", "click GameManager HomeClicked");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	//... every other game-over, alternating placements, one count for completed and failed jobs; an
	//... unpaid purchase leaves the ads on, RemoveAds takes them off
	[Fact]
	public void AdRule()
	{
		// The purchase goes unpaid, so ads stay on.
		Play("click removeAds removeAdsButtonClicked");
		Load("GamePlay", 1);
		// Three game-overs, one completed and two failed, raise the count from 1 to 3 and print
		// one ad per placement: GamePlay, then GamePlay1.
		Play("click GameComplete GameCompletedFunction", "wait 8.6");
		Load("GamePlay", 2);
		Play("click GameFail TimeOverBaby", "wait 1.1");
		Load("GamePlay", 2);
		Play("click GameFail TimeOverBaby", "wait 1.1");
		Assert.Equal(1, Printed("Interstitial ad: GamePlay"));
		Assert.Equal(1, Printed("Interstitial ad: GamePlay1"));
		Assert.Equal(3, PlayerPrefs.GetInt("GameOverAdCount", 0));
		Play("click GameFail TimeOverBaby", "wait 1.1");
		// The fourth game-over raises the count to 4, but GameOverAdShown stays at 2.
		Assert.Equal(4, PlayerPrefs.GetInt("GameOverAdCount", 0));
		Assert.Equal(2, PlayerPrefs.GetInt("GameOverAdShown", 0));
		// With RemoveAds set, neither the count nor the ads change, and pausing prints no ad.
		PlayerPrefs.SetInt("RemoveAds", 1);
		Play("click GameFail TimeOverBaby", "wait 1.1", "click GameManager PauseClicked");
		Assert.Equal(4, PlayerPrefs.GetInt("GameOverAdCount", 0));
		Assert.Equal(1, Printed("Interstitial ad: GamePlay"));
		Assert.Equal(0, Printed("Interstitial ad: Pause"));
	}

	//... below the slot's floor the arrow goes on to the next floor, on it to the slot, above it stays
	[Fact]
	public void FloorGuidance()
	{
		Load("GamePlay", 3);
		Play("enter Floor2 CarEngine", "wait 0.02");
		// The slot is on floor 3 (level 3): from floor 2 the arrow points to Floor3, and from
		// floors 3 and 4 it points to the slot.
		Assert.True(Facing("GuideArrow", "Floor3"));
		Play("enter Floor3 CarEngine", "wait 0.02");
		Assert.True(Facing("GuideArrow", "Objective3"));
		Play("enter Floor4 CarEngine", "wait 0.02");
		Assert.True(Facing("GuideArrow", "Objective3"));
		Assert.False(Shown("Floor4Arrow"));
		Assert.True(Shown("ParkedCars4"));
	}

	//... the same floor opens at once; going down counts floor by floor
	[Fact]
	public void LiftFloors()
	{
		Load("GamePlay", 1);
		Play("enter LiftDoor4 ValetBoy", "click LiftManager EnterLiftClicked", "click LiftManager okClicked", "wait 3.6", "click LiftManager GoToFLoor 4");
		Assert.True(Plays("FakeLift", "End"));
		Assert.True(Sounds("LiftOpen"));
		// Going down from 4 to 2, floor 3 shows with the down arrow after 2.1 s, floor 2 shows
		// after 6.6 s more, and ValetBoy ends at y 6 (3 × 2).
		Play("wait 3.6", "click LiftManager EnterLiftClicked", "click LiftManager okClicked", "wait 3.6", "click LiftManager GoToFLoor 2", "wait 2.1");
		Assert.True(Shown("DownArrow"));
		Assert.True(Shown("FloorNumberImages3"));
		Play("wait 6.6");
		Assert.True(Shown("FloorNumberImages2"));
		Assert.Equal(6, Position("ValetBoy").y);
	}

	//... leaving the slot resets the image and the dialogue; each stay completes once
	[Fact]
	public void ParkingSlot()
	{
		Load("GamePlay", 1);
		Play("enter Objective1 CarGate", "wait 2.1");
		// Hiding the dialogue by hand while staying in the slot shows that one stay completes only
		// once.
		Obj("CarParkedDialogue").SetActive(false);
		Play("wait 1");
		Assert.False(Shown("CarParkedDialogue"));
		Play("exit Objective1 CarGate");
		Assert.False(Shown("ParkingImage"));
		Play("enter Objective1 CarGate", "wait 1");
		Assert.InRange(Obj("ParkingImage").GetComponent<Image>().fillAmount, 0.49f, 0.51f);
		// Leaving and coming back restarts the fill, so a new full stay completes once more.
		Play("exit Objective1 CarGate", "enter Objective1 CarGate", "wait 2.1");
		Assert.True(Shown("CarParkedDialogue"));
	}

	//... the fork stops past 8.25 and 6.4, up wins when both are held; the placed car completes once
	[Fact]
	public void ForkliftLimits()
	{
		Load("GamePlay", 5);
		Play("click Fork lifterUpPressed", "click Fork lifterDownPressed", "wait 4");
		// With both buttons held up wins, and after 4 s the fork stops between 8.25 and 8.27; down
		// alone for 6 s stops it near 6.4.
		Assert.InRange(Position("Fork").y, 8.25, 8.27);
		Play("click Fork lifterUpReleased", "wait 6");
		Assert.InRange(Position("Fork").y, 6.38, 6.41);
		// Entering again after the car was placed once does not bring the dialogue back.
		Play("enter ForkLifterCarPlaced ForkLifterCar", "exit ForkLifterCarPlaced ForkLifterCar");
		Obj("CarPlacedDialogue").SetActive(false);
		Play("enter ForkLifterCarPlaced ForkLifterCar");
		Assert.False(Shown("CarPlacedDialogue"));
	}

	//... GetTotalTime gives the time taken on the saved level and keeps the best only when beaten
	[Fact]
	public void TotalTimeRules()
	{
		Load("GamePlay", 2);
		// Level 2 uses the key BestTime2: 30 s is saved, a later call with more time leaves 30,
		// and a fresh run of 20 s replaces it.
		Play("click GameManager OkObjectiveClicked", "wait 30", "click stopWatch StopStopWatch", "click stopWatch GetTotalTime");
		Assert.Equal(30, PlayerPrefs.GetInt("BestTime2", 0));
		Play("wait 5", "click stopWatch GetTotalTime");
		Assert.Equal(30, PlayerPrefs.GetInt("BestTime2", 0));
		Load("GamePlay", 2);
		Play("click GameManager OkObjectiveClicked", "wait 20", "click stopWatch GetTotalTime");
		Assert.Equal(20, PlayerPrefs.GetInt("BestTime2", 0));
	}

	//... the dialogue on even levels only; Not now saves nothing
	[Fact]
	public void RateUsRules()
	{
		// Level 3 is odd, so there is no dialogue and the button stays shown; Not now on level 4
		// saves nothing, so the next load of level 4 shows the dialogue again.
		Load("Menu", 3);
		Assert.False(Shown("RateUsDialogue"));
		Assert.True(Shown("RateUsButton"));
		Load("Menu", 4);
		Play("click RateUsHandler NotNowClicked");
		Assert.False(Shown("RateUsDialogue"));
		Assert.True(Shown("WaterFall"));
		Load("Menu", 4);
		Assert.True(Shown("RateUsDialogue"));
	}
}
