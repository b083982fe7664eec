/*
 * Counts down a per-level limit, TotalTime[Level - 1], on the screen text. It plays a warning once
 * under ten seconds and reports time over to gameFail. GetTotalTime turns the remaining time into
 * time taken and keeps a best time per level.
 */
using UnityEngine;
using UnityEngine.UI;

public class stopWatch : MonoBehaviour {
	public AudioSource TimeoutSound;

	private float timeLimit;

	public float[]	TotalTime;

	private bool isStopwatch;
	public Text Text_Time;
	private float startedTime;
	private bool isTimeOut;

	public GameFail gameFail;



	// Use this for initialization
	void Start () {
		resetStopwatch();
	}
	
	public void resetStopwatch() {
		timeLimit = TotalTime[PlayerPrefs.GetInt("Level",1)-1];
		Text_Time.text = "" + Mathf.RoundToInt(timeLimit );
		isTimeOut = false;
	}
    
	// Update is called once per frame
	void Update () {

		if (isStopwatch) {
			// Remaining time is timeLimit + startedTime - Time.time. With a 60-second limit
			// started at 100, at 151 it shows 9, so the warning sounds.
			Text_Time.text = "" + Mathf.RoundToInt(timeLimit + startedTime - Time.time);

			if((timeLimit + startedTime - Time.time)<10.0f && !isTimeOut){
				isTimeOut = true;
				TimeoutSound.Play();

			}

			if((timeLimit + startedTime - Time.time)<0.0f){
				Debug.Log("Time Over");
				isStopwatch = false;
				gameFail.TimeOverBaby();
			}

		}else{
			TimeoutSound.Stop();
		}
		
	}
    
	public void StartStopWatch() {
		startedTime = Time.time;
		isStopwatch = true;
		
	}
    
	public void StopStopWatch() {
		isStopwatch = false;
	}

	public float GetTotalTime(){


		// Time taken is the limit minus what remains, e.g. 60 - 18 = 42. The best time is stored
		// under BestTime plus the level number, defaults to 90, and is replaced only by a smaller
		// rounded value.
		float TotalTakenTime = TotalTime[PlayerPrefs.GetInt("Level",1)-1] - (timeLimit + startedTime - Time.time);


		if(PlayerPrefs.GetInt("BestTime"+PlayerPrefs.GetInt("Level",1),90) > Mathf.RoundToInt(TotalTakenTime)){
			PlayerPrefs.SetInt("BestTime"+PlayerPrefs.GetInt("Level",1),Mathf.RoundToInt(TotalTakenTime));
		}

		return TotalTakenTime;
		
	}
}
