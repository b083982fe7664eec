/*
 * Drives a walking figure for lift entry and exit. EnterLift plays Walk and clears isEntered, so
 * Update moves the figure forward one local unit per second. 1.5 seconds later EnteredtheLift sets
 * isEntered, switches to Idle and points the valet arrow at its starting point, and Start
 * schedules the same stop.
 */
using UnityEngine;

public class EnteringLiftAnimation : MonoBehaviour {
	public bool isEntered;
	public GameObject ArrowValet;
	void Start () {
		
		Invoke("EnteredtheLift",1.5f);
		
	}
	
	public void EnterLift(){
		
		gameObject.GetComponent<Animation>().clip = gameObject.GetComponent<Animation>()["Walk"].clip;
		gameObject.GetComponent<Animation>().Play();
		isEntered = false;

		Invoke("EnteredtheLift",1.5f);
		
	}
	
	public void EnteredtheLift(){
		
		isEntered =true;
		ArrowValet.GetComponent<ArrowForValetLift>().UpdateTargetStartingPoint();
		
		gameObject.GetComponent<Animation>().clip = gameObject.GetComponent<Animation>()["Idle"].clip;
		gameObject.GetComponent<Animation>().Play();
		
	}
	
	void Update () {
		
		if(!isEntered){
			transform.Translate(Vector3.forward * Time.deltaTime);
		}
		
	}
}
