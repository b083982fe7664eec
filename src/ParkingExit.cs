/*
 * Plays the exit barrier's open clip when a collider tagged ParkingGate enters this trigger and
 * its close clip when that collider leaves; the same tag also drives the entrance gate and the
 * parking meter.
 */
using UnityEngine;

public class ParkingExit : MonoBehaviour {
	public GameObject TollBooth;

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag.Equals("ParkingGate")){
			TollBooth.GetComponent<Animation>().clip = TollBooth.GetComponent<Animation>()["Exit_Open"].clip;
			TollBooth.GetComponent<Animation>().Play();
		}
	}

	void OnTriggerExit(Collider other){
		if(other.gameObject.tag.Equals("ParkingGate")){
			TollBooth.GetComponent<Animation>().clip = TollBooth.GetComponent<Animation>()["Exit_Close"].clip;
			TollBooth.GetComponent<Animation>().Play();
		}
	}

	void Update () {
		
	}


}
