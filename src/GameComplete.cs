using UnityEngine;
using SelteMex;

public class GameComplete : MonoBehaviour 
{
	//... Related to objective 
	public GameObject CarParkedDialogue;
	//... Original cars - ( after level completition - it must be level number,sixth level inclusive )
	public GameObject[] CarDummies;
	//... target slot's array - to get "Target Slot" corresponds with that level number
	public GameObject[] TargetSlots;
	//... to get "Object Before Valet lift" after level completion
	public GameObject StartingValetBoyPosition;
	public GameObject ValetArrow;

	//... For level completion transition ( to show car,after completing the objective )
	public AudioSource CarDoorsLockSound;
	public GameObject Car;
	public GameObject StartingPoint;
	public GameObject EnterCarButton;
    public AudioSource Buttonclick;
	//... Pausing and Playing music after level completion
	public AudioSource CarParkedMusic,GamePlay;

	//... Animation related to transition point between levels
	public GameObject ValetPositionDust;
	//... playing objective complete instant sound
	public AudioSource ObjectiveCompleteMusic;
	public AudioSource GamePlayMusic;
	
	public AudioSource UseLiftVoiceOver;

	//... Scriptable object to specify Total number of jobs the player has completed
	public PlayerProfile playerProfile;
	
	private int CurrentObjective ;
	// Use this for initialization
	void Start () 
	{
	    
	}
	
	/// <summary>
	/// Order matters: CurrentObjective is read before Level is incremented, and ShowDummy uses
	/// Level-2 afterwards. Completing level 3 stores 2, sets Level to 4, and ShowDummy uses
	/// TargetSlots[2].
	/// </summary>
	public void GameCompletedFunction()
	{
		//... Mute after game completion
		GamePlayMusic.Stop ();
		ObjectiveCompleteMusic.Play ();
		
		//... Play Buttonfeedback
        Buttonclick.Play();
		//... Get Level number
		CurrentObjective = (PlayerPrefs.GetInt("Level",1)- 1)% 5;
		
		//... set gameobject false ( to remove Objective Dialogue / )
		CarParkedDialogue.SetActive (false);
		
		//... Incrementing level number
		PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt("Level", 1) + 1);
		
		//... Pointing arrow to valet lift
		ValetArrow.transform.GetChild(0).gameObject.SetActive (true);
		// ValetArrow needs an ArrowForValetLift component, or this call throws.
		ValetArrow.GetComponent<ArrowForValetLift> ().UpdateTarget ();

        //... Playing  instance sound,transition sound after 2.5 secs,after successfully playing
        //mute and start instant sounds
        Invoke("ObjectiveCompleteSound", 2.5f);
		//... Envoking par parked dummy after 5 secs
		Invoke ("ShowDummy", 5f);
	}

	void  ObjectiveCompleteSound()
	{
		//... Mute obj complete sound
		ObjectiveCompleteMusic.Stop ();
		//... Start game music ( instant music )
		GamePlayMusic.Play ();
	}

	//... For level completion transition
	public void ShowDummy()
	{
		// Calling Now Showing Display
		playerProfile.JobUpdate();
		//... Car parked after completing objective - until pressing wiring,don't show actual gameobject
		Car.SetActive (false);
		//... Hide Enter Car Button
		EnterCarButton.SetActive(false); 
		//... Parked dummy should appear after 5 sec
		//... Correcting position and Rotation
		Car.transform.position = StartingPoint.transform.position;
		// The driven car is hidden and reset to StartingPoint, ready for the next job.
		Car.transform.rotation = StartingPoint.transform.rotation;
		
		//... Dummy replacing target slot
		CarDummies[CurrentObjective].transform.position= TargetSlots[PlayerPrefs.GetInt("Level",1)-2].transform.position;
		// CarDummies wraps every five levels but TargetSlots does not: level 6 puts CarDummies[0]
		// at TargetSlots[5].
		CarDummies[CurrentObjective].transform.rotation = TargetSlots[PlayerPrefs.GetInt("Level",1)-2].transform.rotation;
		CarDummies[CurrentObjective].SetActive (true);
		//... Valet dust particle for frok lifter placement
		ValetPositionDust.SetActive (true);


		//... Setting Valet boy's point ( wiring forklift position )
		StartingValetBoyPosition.SetActive (true);
		// The completed slot's marker is hidden, since the dummy now occupies it.
		TargetSlots[PlayerPrefs.GetInt("Level",1)-2].SetActive (false);
		CarDoorsLockSound.Play();

		UseLiftVoiceOver.Play ();
        Invoke("CallAds",3.5f);
	}
    /// <summary>
    /// Without RemoveAds, an interstitial shows on every other call (counts 0, 2, 4…), alternating
    /// between the two placements. GameFail uses the same PlayerPrefs keys, so wins and fails share
    /// one sequence.
    /// </summary>
    void CallAds()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            int adcount = PlayerPrefs.GetInt("GameOverAdCount", 0);
            if (adcount % 2 == 0)
            {

                int gameoveradshown = PlayerPrefs.GetInt("GameOverAdShown", 0);
                if (gameoveradshown % 2 == 0)
                {
                    MelrovikAds.getInterestitial("GamePlay");

                }
                else
                {
                    MelrovikAds.getInterestitial("GamePlay1");
                }
                gameoveradshown = gameoveradshown + 1;
                PlayerPrefs.SetInt("GameOverAdShown", gameoveradshown);
            }

            adcount = adcount + 1;
            PlayerPrefs.SetInt("GameOverAdCount", adcount);
        }
    }
    // Update is called once per frame
    void Update () 
	{
		
	}
}
