/*
 * Runs the lift as a timed chain of Invoke calls. okClicked walks an entering figure in,
 * ShowLiftControls closes the lift doors, and LiftDoorAnimationHandler shows the floor buttons.
 * GoToFLoor counts floors, OperateLift opens the doors, LiftDoorOpenHandler walks the exit figure
 * out, and ShowValetBoy hands control back at that spot. CurrentFloor is shared state, set by
 * LiftEntering triggers and stepped by the floor counter.
 */
using UnityEngine;
using System.Collections;

public class LiftManager : MonoBehaviour {
	public GameObject LiftControls;
	public GameObject EnterLiftButton;
	public GameObject ValetController;
	public GameObject LiftDialogue;
	public GameObject ValetBoy;
	public GameObject LiftBoyEntering;
	public GameObject LiftBoyExiting;
	public GameObject[] LiftExitPositions;
	public GameObject[] LiftEnterPositions;
	public GameObject TransparentTheLiftControls;



	public int CurrentFloor;
	public int totalFloors;

	public AudioSource[] FloorSounds;
	public GameObject[] FloorNumberImages;
	public GameObject[] ClickedFloor;
	public GameObject UpArrow;
	public GameObject DownArrow;
	public GameObject FakeLift;
	public AudioSource LiftOpen;
	public AudioSource LiftClose;
	public AudioSource SelectDesiredFloor;
	public AudioSource ButtonClick;
	/// <summary>
	/// Holds the floor chosen in OperateLift, kept for the floor announcement that ShowValetBoy
	/// plays later through Invoke.
	/// </summary>
	private int DesiredFloorNumber;
	public GameObject GamePlayHeader;

	public void BackClicked(){
		ButtonClick.Play();
		LiftDialogue.SetActive(false);
		ValetController.SetActive(true);
		GamePlayHeader.SetActive(true);
		//... the valet is still at the lift door, so the lift can be entered again
		EnterLiftButton.SetActive(true);

	}

	public void EnterLiftClicked(){
		ShowCurrentFloor();
		EnterLiftButton.SetActive(false);
		ValetController.SetActive(false);
		LiftDialogue.SetActive(true);
		GamePlayHeader.SetActive(false);
	}

	public void ShowCurrentFloor(){

		// The loop is inclusive, so floors run from 0 to totalFloors and FloorNumberImages and
		// ClickedFloor each need totalFloors + 1 entries. All images are hidden before the current
		// one is shown.
		for(int i=0;i<=totalFloors;i++){
			FloorNumberImages[i].SetActive(false);
		}
		FloorNumberImages[CurrentFloor].SetActive(true);
	}

	public void ShowClickedFloor(int desiredFloor){
		
		for(int i=0;i<=totalFloors;i++){
			ClickedFloor[i].SetActive(false);
		}
		ClickedFloor[desiredFloor].SetActive(true);
	}

	public void okClicked(){
		TransparentTheLiftControls.SetActive(false);
		ButtonClick.Play();
		LiftDialogue.SetActive(false);
		ValetBoy.SetActive(false);
		LiftBoyEntering.SetActive(true);
		// The entering figure starts at the current floor's door. EnterLift walks it for 1.5
		// seconds, and ShowLiftControls hides it at two seconds.
		LiftBoyEntering.transform.position= LiftEnterPositions[CurrentFloor].transform.position;
		LiftBoyEntering.GetComponent<EnteringLiftAnimation>().EnterLift();
		Invoke("ShowLiftControls",2.0f);
	}

	void ShowLiftControls(){
		LiftBoyEntering.SetActive(false);
		FakeLift.SetActive(true);
		FakeLift.GetComponent<Animation>().clip = FakeLift.GetComponent<Animation>()["Start"].clip;
		FakeLift.GetComponent<Animation>().Play();
		LiftClose.Play();
		// The floor buttons appear 1.5 seconds after the closing clip starts, when
		// LiftDoorAnimationHandler stops the clip.
		Invoke("LiftDoorAnimationHandler",1.5f);
	}

	void LiftDoorAnimationHandler(){
		FakeLift.GetComponent<Animation>().Stop();
		LiftControls.SetActive(true);
		SelectDesiredFloor.Play();
	}

	void OperateLift(int DesiredFloor){
		DesiredFloorNumber = DesiredFloor;
		FakeLift.GetComponent<Animation>().clip = FakeLift.GetComponent<Animation>()["End"].clip;
		FakeLift.GetComponent<Animation>().Play();
		LiftOpen.Play();
		Debug.Log("select the desired floor here");
		LiftBoyEntering.SetActive(false);
		LiftControls.SetActive(false);
		ClickedFloor[DesiredFloor].SetActive(false);
		// The exit figure is moved to the chosen floor's exit while still hidden, so it appears
		// there when LiftDoorOpenHandler activates it 1.5 seconds later.
		LiftBoyExiting.transform.position= LiftExitPositions[DesiredFloor].transform.position;
		Invoke("LiftDoorOpenHandler",1.5f);

	}

	void LiftDoorOpenHandler(){
		FakeLift.SetActive(false);
		Debug.Log("Fade animation");
		LiftBoyExiting.SetActive(true);
		LiftBoyExiting.GetComponent<EnteringLiftAnimation>().EnterLift();
		Invoke("ShowValetBoy",2.0f);
	}

	void ShowValetBoy(){
		FloorSounds[DesiredFloorNumber].Play();
		// The valet takes the exit figure's final position and rotation, where its two-second walk
		// ended.
		ValetBoy.transform.position = LiftBoyExiting.transform.position;
		ValetBoy.transform.rotation = LiftBoyExiting.transform.rotation;
		LiftBoyExiting.SetActive(false);
		ValetBoy.SetActive(true);
		ValetController.SetActive(true);
		GamePlayHeader.SetActive(true);
	}

	
	public void GoToFLoor(int DesiredFloor){

		ButtonClick.Play();
		// This overlay stays on from the floor choice until the next okClicked hides it.
		TransparentTheLiftControls.SetActive(true);
		Debug.Log("CurrentFloor : "+CurrentFloor);
		Debug.Log("DesiredFloor : "+DesiredFloor);
		ShowClickedFloor(DesiredFloor);
		// On the same floor the doors open at once with no counting; other floors go through the
		// coroutine.
		if(DesiredFloor==CurrentFloor){
			Debug.Log("Same Floor Clicked");
			OperateLift(DesiredFloor);

		}else{

			StartCoroutine(FloorNumberShowing(DesiredFloor));
		}
	}

	IEnumerator FloorNumberShowing(int DesiredFloor) {
		
		FakeLift.GetComponent<Animation>().clip = FakeLift.GetComponent<Animation>()["Shake"].clip;
		FakeLift.GetComponent<Animation>().Play();



		if(DesiredFloor>CurrentFloor){
			DownArrow.SetActive(false);
			UpArrow.SetActive(true);
			// Each floor takes two seconds and updates the display. From floor 1 to 4 that is
			// three steps plus a one-second pause, so the doors open after seven seconds.
			// CurrentFloor ends equal to DesiredFloor, ready for the next ride.
			while(CurrentFloor<DesiredFloor){
				yield return new WaitForSeconds(2);
				CurrentFloor++;
				ShowCurrentFloor();	
			}

			yield return new WaitForSeconds(1);
			OperateLift(DesiredFloor);

		}else if(DesiredFloor<CurrentFloor){
			UpArrow.SetActive(false);
			DownArrow.SetActive(true);
			while(CurrentFloor>DesiredFloor){
				yield return new WaitForSeconds(2);
				CurrentFloor--;
				ShowCurrentFloor();		
			}
			yield return new WaitForSeconds(1);
			OperateLift(DesiredFloor);
		}



	}




}
