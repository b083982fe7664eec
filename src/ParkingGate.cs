/*
 * Opens the entrance barrier when a ParkingGate-tagged collider enters and closes it when that
 * collider leaves, playing the toll booth sound 1.5 seconds after opening.
 */
using UnityEngine;

public class ParkingGate : MonoBehaviour {
	private Animation Animations;
	public AudioSource TollBoothSound;
	// Use this for initialization
	void Start () {
		Animations = gameObject.GetComponent<Animation>();
		// AlwaysAnimate keeps the clips playing even when the gate is off screen.
		Animations.cullingType = AnimationCullingType.AlwaysAnimate;
	}


	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag.Equals("ParkingGate")){
			Animations.clip = Animations["Entrance_Open"].clip;
			Animations.Play();
			Invoke("TollBoothSoundPlay",1.5f);
		}
	}

	void TollBoothSoundPlay(){
		TollBoothSound.Play();
	}

	void OnTriggerExit(Collider other){
		if(other.gameObject.tag.Equals("ParkingGate")){
			Animations.clip = Animations["Entrance_Close"].clip;
			Animations.Play();
		}
	}

	void Update () {
		
	}
}
