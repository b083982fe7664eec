using UnityEngine;

public class RateUsHandler : MonoBehaviour {

	public GameObject RateUsButton;
	public GameObject RateUsDialogue;
	public GameObject WaterFall;
	public AudioSource ButtonClick;

	void Start () {
		if (PlayerPrefs.GetInt("RateUs", 0) == 1) {
			RateUsButton.SetActive(false);
				}
		else if (PlayerPrefs.GetInt("RateUs", 0) == 0 && (PlayerPrefs.GetInt("Level", 1)%2 == 0)) {
			WaterFall.SetActive(false);
			RateUsDialogue.SetActive(true);		
		}
	}
	
	public void RateUsClicked () {
		ButtonClick.Play();
		WaterFall.SetActive(true);
		RateUsDialogue.SetActive(false);
#if UNITY_ANDROID

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.carparking&hl=en");
#elif UNITY_IPHONE
		Application.OpenURL("");
#endif

	}
	public void NotNowClicked () {
		ButtonClick.Play();
		WaterFall.SetActive(true);
		RateUsDialogue.SetActive(false);
	}
	public void NeverClicked () {
		ButtonClick.Play();
		WaterFall.SetActive(true);
		RateUsDialogue.SetActive(false);
		PlayerPrefs.SetInt("RateUs", 1);
	}
}
