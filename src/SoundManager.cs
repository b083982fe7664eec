/*
 * Keeps the music and sound-effect switches in the Music and SFX preferences, where 1 means on and
 * is the default. Start applies the saved values to the audio objects and their off icons. Each
 * click flips the state based on the object's active flag and saves the new value.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public GameObject SFX;
	public GameObject Music;
	public GameObject SFXOff;
	public GameObject MusicOff;
	public GameObject CarSounds;
	public GameObject ForkLifterSounds;

	public AudioSource ButtonClick;
	// Use this for initialization
	void Start () {
		// Values other than 0 or 1 match neither branch and leave the objects as they were placed
		// in the scene.
		if(PlayerPrefs.GetInt("Music",1) == 0){
			Music.SetActive(false);
			MusicOff.SetActive(true);
		}else if(PlayerPrefs.GetInt("Music",1) == 1){
			Music.SetActive(true);
			MusicOff.SetActive(false);
		}

		if(PlayerPrefs.GetInt("SFX",1) == 0){
			SFX.SetActive(false);
			// Turning effects off also disables the car and forklift sound objects, so one switch
			// covers the vehicles too.
			CarSounds.SetActive(false);
			ForkLifterSounds.SetActive(false);
			SFXOff.SetActive(true);
		}else if(PlayerPrefs.GetInt("SFX",1) == 1){
			SFX.SetActive(true);
			CarSounds.SetActive(true);
			ForkLifterSounds.SetActive(true);
			SFXOff.SetActive(false);
		}

	}

	public void MusicClicked(){
		ButtonClick.Play();
		if(Music.activeSelf){
			Music.SetActive(false);
			MusicOff.SetActive(true);
			PlayerPrefs.SetInt("Music",0);
		}else if(!Music.activeSelf){
			Music.SetActive(true);
			MusicOff.SetActive(false);
			PlayerPrefs.SetInt("Music",1);
		}
	}

	public void SFXClicked(){
		ButtonClick.Play();
		if(SFX.activeSelf){
			SFX.SetActive(false);
			CarSounds.SetActive(false);
			ForkLifterSounds.SetActive(false);
			PlayerPrefs.SetInt("SFX",0);
			SFXOff.SetActive(true);
		}else if(!SFX.activeSelf){
			SFX.SetActive(true);
			CarSounds.SetActive(true);
			ForkLifterSounds.SetActive(true);
			PlayerPrefs.SetInt("SFX",1);
			SFXOff.SetActive(false);
		}
	}
}
