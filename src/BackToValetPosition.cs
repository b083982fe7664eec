/*
 * When the Player-tagged collider enters this trigger, it stops the dust effect, footstep sounds
 * and arrow, shows the loading screen, and reloads the GamePlay scene one second later through
 * Invoke, which counts in scaled time.
 */
using UnityEngine;

public class BacktoValetPosition : MonoBehaviour {
	public GameObject DustParticleValetpostion;
	public GameManager gameManager;
	public AudioSource WalkingSound;
	public AudioSource RunningSound;
	public GameObject Arrow;
	public GameObject LoadingScreen;

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag.Equals("Player")){

			DustParticleValetpostion.SetActive(false);
			WalkingSound.Stop();
			RunningSound.Stop();
			Arrow.SetActive(false);
			LoadingScreen.SetActive(true);
			Debug.Log("Call GameStart here");
			Invoke("NextLevel",1.0f);


		}
	}

	void NextLevel(){
		Application.LoadLevel("GamePlay");
	}
}
