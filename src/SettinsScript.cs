using UnityEngine;

public class SettinsScript : MonoBehaviour {
    public GameObject Music;
    public GameObject SFX;

    public GameObject MusicOff;
    public GameObject SFXOff;

    void Start() {
        //Set level setting for music and SFX based on the last serring
        if (PlayerPrefs.GetInt("Music", 1) == 0)
        {
            Music.SetActive(false);
            MusicOff.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Music", 1) == 1)
        {
            Music.SetActive(true);
            MusicOff.SetActive(false);
        }
        if (PlayerPrefs.GetInt("SFX", 1) == 0)
        {
            SFX.SetActive(false);
            SFXOff.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("SFX", 1) == 1)
        {
            SFX.SetActive(true);
            SFXOff.SetActive(false);
        }
    }

    public void MusicClicked()
    {
        if (Music.activeSelf)
        {
            Music.SetActive(false);
            MusicOff.SetActive(true);
            PlayerPrefs.SetInt("Music", 0);
        }
        else if (!Music.activeSelf)
        {
            Music.SetActive(true);
            MusicOff.SetActive(false);
            PlayerPrefs.SetInt("Music", 1);
        }
    }

    public void SFXClicked()
    {
        if (SFX.activeSelf)
        {
            SFX.SetActive(false);
            SFXOff.SetActive(true);
            PlayerPrefs.SetInt("SFX", 0);
        }
        else if (!SFX.activeSelf)
        {
            SFX.SetActive(true);
            SFXOff.SetActive(false);
            PlayerPrefs.SetInt("SFX", 1);
        }
    }

    public void RateUsClicked()
    {
        #if UNITY_ANDROID
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.carparking&hl=en");
		#elif UNITY_IPHONE
		Application.OpenURL("");
		#endif
    }
}
