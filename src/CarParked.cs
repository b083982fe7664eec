/*
 * Fills a radial parking meter while a collider tagged ParkingGate stays in the trigger. Once the
 * meter is full, it shows the parked dialogue and stops the stopwatch, once per stay. Leaving the
 * trigger resets all of it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarParked : MonoBehaviour {
	public GameObject ExitButton;
	public GameObject CarParkedDialogue;
	public Image ParkingImage;
	public GameObject StopWatchText;
	public stopWatch StopWatch;
	private bool isParked;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag.Equals("ParkingGate")){
			ParkingImage.gameObject.SetActive(true);
			ParkingImage.fillAmount = 0.0f;

		}
	}

	void OnTriggerStay(Collider other){
		
		if(other.gameObject.tag.Equals("ParkingGate")){
			if(ParkingImage.fillAmount<1.0f){
				// The meter grows by 0.01 per OnTriggerStay call, so roughly 100 physics steps
				// inside fill it, and each new entry restarts it from zero.
				ParkingImage.fillAmount+=0.01f;
			}else{
				if(!isParked){
					CarParkedDialogue.SetActive(true);
					StopWatchText.SetActive(false);
					StopWatch.StopStopWatch();
					isParked =true;
				}
			}
		}
	}

	void OnTriggerExit(Collider other){
		if(other.gameObject.tag.Equals("ParkingGate")){
			isParked = false;
			ParkingImage.gameObject.SetActive(false);
			CarParkedDialogue.SetActive(false);
		}
	}
}
