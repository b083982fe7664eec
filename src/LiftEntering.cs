/*
 * Marks a lift door. When the Player-tagged collider enters, it shows the enter-lift button and
 * tells the LiftManager which floor this door is on, which becomes the ride's starting floor.
 * Leaving hides the button.
 */
using UnityEngine;

public class LiftEntering : MonoBehaviour {
	public GameObject EnterLiftButton;
	public int CurrentFloor;
	public LiftManager liftManager;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag.Equals("Player")){
			EnterLiftButton.SetActive(true);
			liftManager.CurrentFloor = CurrentFloor;
			Debug.Log("CurrentFloor : "+liftManager.CurrentFloor);
		}
	}

	void OnTriggerExit(Collider other){
		if(other.gameObject.tag.Equals("Player")){
			EnterLiftButton.SetActive(false);
		}
	}
}
