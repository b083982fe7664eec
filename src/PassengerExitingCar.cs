using UnityEngine;

/// <summary>
/// Passenger cutscene: exits at once, walks from WalkingPoint after 5 s, stops 5 s later with the
/// give-item animation, and the objective shows 2 s after that, 12 s in total.
/// </summary>
public class PassengerExitingCar : MonoBehaviour {

	private bool isStartWalking;
	private Animation Animations;

	public GameObject ExitPoint;
	public GameObject EntryPoint;
	public GameObject WalkingPoint;
	
	//... dialogue related to objective
	public GameObject ObjectiveDialogue;

	// Use this for initialization
	void Start () 
	{
		// Must be cached before ExitCar runs, since it uses Animations.
		Animations = gameObject.GetComponent<Animation>();
		
		ExitCar ();
		
		Invoke("StartWalking", 5f);
		
	}

	void StartWalking()
	{
		isStartWalking = true;
		
		// Walking starts from WalkingPoint, whatever pose the exit animation ended in.
		gameObject.transform.position = WalkingPoint.transform.position;
		gameObject.transform.rotation = WalkingPoint.transform.rotation;
		
		//... Walk towards the car, then stop walking after 5 secs.
		Invoke("StopWalking", 5f);
	}


	void StopWalking()
	{
		//... Stop walking animation of the passenger
		isStartWalking = false;
		
		//... After continued walking towards the car select door,play give item animation
		Animations.clip = Animations ["Give_Item"].clip;
		
		//... play the give item animation, graphically
		Animations.Play();
		
		//... invoke ShowObjective for 2 secs after he starts to point his finger
		Invoke ("ShowObjective", 2f);
	}
	
	void ShowObjective()
	{
		ObjectiveDialogue.SetActive (true);
	}
	
	public void ExitCar()
	{
		gameObject.transform.position = ExitPoint.transform.position;
		gameObject.transform.rotation = ExitPoint.transform.rotation;
		
		//Setting the clip
		//(driver's animation is the parent for this passenger). So, change the animation to passenger own animation
		Animations.clip = Animations["Exiting_Car"].clip;
		//... Play Passenger exit
		Animations.Play ();
	}
	
	public void EnterCar()
	{
		gameObject.transform.position = EntryPoint.transform.position;
		gameObject.transform.rotation = EntryPoint.transform.rotation;
		//... play entering the car animation
		Animations.clip = Animations["Entering_Car"].clip;
		//... set the clip to entering the car, for the animation played
		Animations.Play ();
	}

	// Update is called once per frame
	void Update () 
	{
		
		// Moves one unit per second along local forward, so the 5 s walk covers about 5 units.
		if (isStartWalking)
		{
			Animations.clip = Animations["Walk"].clip;
			Animations.Play ();
			transform.Translate(Vector3.forward * Time.deltaTime);
		}
	}
}
