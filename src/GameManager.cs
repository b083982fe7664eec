/*
 * Runs one job per saved Level value from 1 to 20 in the GamePlay scene. Levels divisible by five
 * are forklift jobs. The others are car jobs that go through the start dialogue, customer arrival
 * and key handover before timed driving. The saved Level preference picks the vehicle, objective,
 * texts and voices, and finishing a forklift job raises it and reloads the scene. The class also
 * handles the pause, settings, menu and lift-prompt buttons.
 */
using UnityEngine;
using EVP;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {



	public Text ObjectiveText;
	public GameObject LoadingScreen;
	public GameObject StartDialogue;
	public GameObject ObjectiveDialogue;
	public GameObject ValetBoy;
	public GameObject ValetControls;
	public GameObject ValetCamera;
	public GameObject StartingValetPosition;
	public GameObject CarStartingPoint;
	public GameObject ForkLifter;
	public GameObject ForkLiftControls;
	public GameObject DrivingControls;
	public GameObject EnterName;
	public GameObject WelcomeNote;
	public GameObject[] Vehicles;
	public GameObject[] Objectives;
	public GameObject[] ForkLifterObjectives;


	public GameObject FemaleCharacter;
	public GameObject MaleCharacter;

	public GameObject CarPointingArrow;
	public GameObject TargetArrow;
	public GameObject UseLiftDialogue;
	public GameObject ManArrow;

	public GameObject CarEngine;

	public GameObject StopWatchText;
	public stopWatch stopWatch;
	private GameStart gameStart;
	public GameObject PauseDialogue;
	public GameObject GamePlayHeader;
	public GameObject SettingsDialogue;
	/// <summary>
	/// Holds the car for the current job; it is set in StartNewObjective for car jobs and hidden
	/// when a new objective starts.
	/// </summary>
	private GameObject Car;

	public AudioSource WelcomeNoteSound;
	public AudioSource Buttonclick;
	public GameObject ForkLifterDialogue;
	public GameObject CarPlacedDialogue;
	public AudioSource[] CustomerVoices;

	public VehicleManager vehicleManager;

	public FloorwiseGuidingArrow arrowGuide;

	public GameObject Music;
	public GameObject SFX;
	public RigidbodyPause CarPause;
	public RigidbodyPause ForkLifterPause;



	/// <summary>
	/// Holds one text per level, indexed by Level - 1, so its 20 entries also set the count that
	/// ForklifterObjectiveComplete wraps at.
	/// </summary>
	private string[] ObjectiveTexts = new string[] {
												"Park this Car with Care at the First Floor (Level 1) in the Parking Lot. The red Arrow will guide you",
												"Park this Car with Care at the Second Floor (Level 2) in the Parking Lot. The red Arrow will guide you",
												"Park this Car with Care at the Third Floor (Level 3) in the Parking Lot. The red Arrow will guide you",
												"Park this Car with Care at the Fourth Floor (Level 4) in the Parking Lot. The red Arrow will guide you",
												"Park this Car with Care at the Fifth Floor (Level 5) in the Parking Lot. The red Arrow will guide you",
												"Park this Car with Care at the Sixth Floor (Level 6) in the Parking Lot. The red Arrow will guide you",
												"Park this Car with Care at the Fifth Floor (Level 5) in the Parking Lot. The red Arrow will guide you",
												"Park this Car with Care at the Fourth Floor (Level 4) in the Parking Lot. The red Arrow will guide you",
												"Park this Car with Care at the Third Floor (Level 3) in the Parking Lot. The red Arrow will guide you",
												"Park this Car with Care at the Second Floor (Level 2) in the Parking Lot. The red Arrow will guide you",
												"Park this Car with Care at the First Floor (Level 1) in the Parking Lot. The red Arrow will guide you",
												"Park this Car with Care at the Second Floor (Level 2) in the Parking Lot. The red Arrow will guide you",
												"Park this Car with Care at the Third Floor (Level 3) in the Parking Lot. The red Arrow will guide you",
												"Park this Car with Care at the Fourth Floor (Level 4) in the Parking Lot. The red Arrow will guide you",
												"Park this Car with Care at the Fifth Floor (Level 5) in the Parking Lot. The red Arrow will guide you",
												"Park this Car with Care at the Sixth Floor (Level 6) in the Parking Lot. The red Arrow will guide you",
												"Park this Car with Care at the Five Floor (Level 5) in the Parking Lot. The red Arrow will guide you",
												"Park this Car with Care at the Four Floor (Level 4) in the Parking Lot. The red Arrow will guide you",
												"Park this Car with Care at the Three Floor (Level 3) in the Parking Lot. The red Arrow will guide you",
												"Park this Car with Care at the Second Floor (Level 2) in the Parking Lot. The red Arrow will guide you"
											};

	void Start () {
		Debug.Log(PlayerPrefs.GetInt("Level",1));
		// The welcome note appears on level 1 while the FirstTime flag is still 0, and the flag is
		// set at once so later loads skip it.
		if(PlayerPrefs.GetInt("Level",1)==1 && PlayerPrefs.GetInt("FirstTime",0)==0){
			PlayerPrefs.SetInt("FirstTime",1);
			WelcomeNote.SetActive(true);
			WelcomeNoteSound.Play();
		}
		ObjectiveText.text=ObjectiveTexts[PlayerPrefs.GetInt("Level",1)-1];
		StartNewObjective(); 
	}

	public void StartNewObjective(){
		GamePlayHeader.SetActive(false);
		// Resets the valet to idle and resumes both vehicles' rigidbodies before setting up the
		// job.
		ValetBoy.GetComponent<WalkingInputController>().SetIdle();
		CarPause.Resumed();
		ForkLifterPause.Resumed();
		arrowGuide.StartNewObjective();
		if(Car!=null){
			Car.SetActive(false);
		}
		// Every fifth level is a forklift job. Otherwise Level % 5 picks the car: level 7 gives 7
		// % 5 - 1 = 1, so Vehicles[1], which means Vehicles needs at least four entries.
		if(PlayerPrefs.GetInt("Level",1)%5==0){
			vehicleManager.defaultVehicle = 0;
			StartForklifter();
		}else{
			vehicleManager.defaultVehicle = 3;
			Car = Vehicles[PlayerPrefs.GetInt("Level",1)%5-1];
			StartCarJob();
		}

	}

	public void EnterNameClicked(){
		Buttonclick.Play();
		WelcomeNote.SetActive(false);
		EnterName.SetActive(true);
	}

	public void StartForklifter(){
		// Maps levels 5, 10, 15 and 20 to forklift objectives 0 to 3, e.g. 15 / 5 - 1 = 2; the
		// forklift is then placed at that objective's position and rotation.
		int FObjective = (PlayerPrefs.GetInt("Level",5)/5)-1;
		Debug.Log(FObjective);
		ForkLifterObjectives[FObjective].SetActive(true);
		GamePlayHeader.SetActive(true);
		ForkLifter.transform.position = ForkLifterObjectives[FObjective].transform.position;
		ForkLifter.transform.rotation = ForkLifterObjectives[FObjective].transform.rotation;
		ForkLifter.SetActive(true);
		ForkLiftControls.SetActive(true);
		DrivingControls.SetActive(true);
		ForkLifterDialogue.SetActive(true);
		

	}

	public void okForkLifterClicked(){

		ForkLifterDialogue.SetActive(false);
	}

	/// <summary>
	/// Saves the incremented level before reloading, so the next scene load starts the following
	/// job; after the last job (level 20) it starts again at level 1.
	/// </summary>
	public void ForklifterObjectiveComplete(){
		LoadingScreen.SetActive(true);
		ForkLiftControls.SetActive(false);
		CarPlacedDialogue.SetActive(false);
		DrivingControls.SetActive(false);
		ForkLifter.SetActive(false);
		// Level 5 becomes 6, and level 20 gives 20 % 20 + 1 = 1. Save writes the value before
		// RestartGame reloads the scene, whose Start reads it back.
		PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level",1)%ObjectiveTexts.Length+1);
		PlayerPrefs.Save();
		RestartGame();
	}	


	void StartCarJob(){
		// Places the engine at the car start point, activates this level's marker at
		// Objectives[Level - 1], and puts the valet back at his start with his controls and camera
		// off until OkObjectiveClicked.
		CarEngine.transform.position = CarStartingPoint.transform.position;
		CarEngine.transform.rotation = CarStartingPoint.transform.rotation;
		Objectives[PlayerPrefs.GetInt("Level",1)-1].SetActive(true);
		CarEngine.SetActive(true);
		StartDialogue.SetActive(true);
		ValetControls.SetActive(false);
		ValetCamera.SetActive(false);
		ValetBoy.transform.position = StartingValetPosition.transform.position;
		ValetBoy.transform.rotation = StartingValetPosition.transform.rotation;
		ValetBoy.SetActive(true);
	}

	public void okStartClicked(){
		Buttonclick.Play();
		StartDialogue.SetActive(false);
		GamePlayHeader.SetActive(true);
		// Uses the Car chosen in StartNewObjective.
		Car.SetActive(true);
		Car.GetComponent<Animation>().clip = Car.GetComponent<Animation>()["Take 001"].clip;
		Car.GetComponent<Animation>().Play();
		// Even levels show the male customer and odd levels the female one; both are hidden again
		// in OkObjectiveClicked.
		if(PlayerPrefs.GetInt("Level",1)%2==0){
			MaleCharacter.SetActive(true);
		}else{
			FemaleCharacter.SetActive(true);
		}
		// ReceiveKeys runs ten seconds of scaled time later, so a pause in between delays it.
		Invoke("ReceiveKeys",10.0f);
	}

	public void ReceiveKeys(){
		// For car jobs Level % 5 is 1 to 4, so CustomerVoices needs at least five entries.
		CustomerVoices[PlayerPrefs.GetInt("Level",1)%5].Play();
		ValetBoy.GetComponent<Animation>().clip = ValetBoy.GetComponent<Animation>()["Take_Item"].clip;
		ValetBoy.GetComponent<Animation>().Play();

	}

	public void OkObjectiveClicked(){
		Buttonclick.Play();
		ValetBoy.GetComponent<Animation>().clip = ValetBoy.GetComponent<Animation>()["Idle"].clip;
		ValetBoy.GetComponent<Animation>().Play();
		ValetCamera.SetActive(true);
		ValetControls.SetActive(true);
		ObjectiveDialogue.SetActive(false);
		FemaleCharacter.SetActive(false);
		MaleCharacter.SetActive(false);
		// The stopwatch starts only once the player controls the valet, so dialogue and handover
		// time do not count against the limit.
		stopWatch.StartStopWatch();
		StopWatchText.SetActive(true);

	}

	public void RestartGame(){
		Buttonclick.Play();
		// Time.timeScale survives scene loads, so it is set back to 1 before reloading;
		// HomeClicked does the same.
		Time.timeScale=1;
		PauseDialogue.SetActive(false);
		Application.LoadLevel("GamePlay");
	}

	public void HomeClicked(){
		Buttonclick.Play();
		Time.timeScale=1;
		Application.LoadLevel("Menu");
	}

	public void PauseClicked(){
		Buttonclick.Play();
		// A tiny scale rather than zero slows scaled time and Invoke delays to almost nothing;
		// ResumeClicked restores 1.
		Time.timeScale = 0.000001f;
		PauseDialogue.SetActive(true);
		CarPause.Paused();
		ForkLifterPause.Paused();
		// The interstitial ad is requested only while the RemoveAds preference is 0; PlayerProfile
		// can set it to 1.
		if(PlayerPrefs.GetInt("RemoveAds",0) == 0){
			SelteMex.MelrovikAds.getInterestitial("Pause");
		}

	}

	public void ResumeClicked(){
		Buttonclick.Play();
		Time.timeScale=1;
		PauseDialogue.SetActive(false);
		CarPause.Resumed();
		ForkLifterPause.Resumed();
	}

	public void SetingsClicked(){
		Buttonclick.Play();
		SettingsDialogue.SetActive(true);
	}

	public void BackFromSettings(){
		Buttonclick.Play();
		SettingsDialogue.SetActive(false);
	}

	public void RateUsClicked(){
		Buttonclick.Play();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.elritro.supermarketcarparking&hl=en");
	}

	/// <summary>
	/// This only shows the prompt; OkUseLiftClicked closes it and turns on ManArrow.
	/// </summary>
	public void UseLiftForcely(){
		UseLiftDialogue.SetActive(true);
	}	

	public void OkUseLiftClicked(){
		Buttonclick.Play();
		UseLiftDialogue.SetActive(false);
		ManArrow.SetActive(true);
	}

}
