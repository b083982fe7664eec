/*
 * Pressed handlers hide the race or brake button object and the matching Released handlers show it
 * again.
 */
using UnityEngine;

public class CarController : MonoBehaviour {
	
	public GameObject RaceButton,BrakeButton;

	public void RacePressed()
	{
		RaceButton.SetActive (false);
	}

	public void RaceReleased()
	{
		RaceButton.SetActive (true);  
	}
	

	public void BrakePressed()
	{
		BrakeButton.SetActive (false);
	}
	
	public void BrakeReleased()
	{
		BrakeButton.SetActive (true);
	}
}
