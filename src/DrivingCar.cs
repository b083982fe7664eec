using UnityEngine;

public class DrivingCar : MonoBehaviour {

	//... Controllers for Car
	public GameObject CarControllers;

	//... Camera to show driver,while driver is entering the car
	public GameObject DriverENTRYCamera;

	//... Camera to show driver,while driver is exiting during model swap
	public GameObject DriverEXITCamera;

	//... game's main camera
	public GameObject MainCamera;
	
	//... Controls car sound
	public AudioSource CarIgnitionAudio;
	public GameObject CarEngineAudio;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	/// <summary>
	/// The five-second delay leaves the entry cutscene running before cameras switch and driving
	/// begins; each call schedules another StartObjective.
	/// </summary>
	public void  EnteringCar()
	{
		//... Calling '' StartObjective '' once the car is entered after few secs
		Invoke("StartObjective",5);
	}

	public void  StartObjective()
	{
		//... Calling '' StartDriving '' function to start driving the car
		StartDriving();
		//... Disable driver camera and set back main camera
		DriverENTRYCamera.SetActive(false);
		// Both driver cameras go off, so whichever cutscene was showing, the main camera takes
		// over.
		DriverEXITCamera.SetActive(false);
		MainCamera.SetActive(true);

	}

	/// <summary>
	/// Touches no camera; StartObjective does the camera switch.
	/// </summary>
	public void  StartDriving()
	{
		//..Enables Controllers,ignition sound and engine talk
		CarControllers.SetActive(true);
		CarIgnitionAudio.Play();
		CarEngineAudio.SetActive(true);
	}


	// Update is called once per frame
	void Update () 
	{
	
	}
}
