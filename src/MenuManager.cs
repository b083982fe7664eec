/*
 * Drives the main menu: each button handler plays the click sound and swaps which panels and the
 * water particle effect are shown, and Play starts loading the gameplay scene.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public AudioSource ButtonClickSound;
    public GameObject WaterParticles;
    public GameObject Settings;
    public GameObject AboutUs;
    public GameObject Loading;

    void Awake()
    {
    }

    void Start()
    {
        WaterParticles.SetActive(true);
    }

    public void PlayClicked()
    {
        WaterParticles.SetActive(false);
        ButtonClickSound.Play();
        Loading.SetActive(true);
        // Waits one second before loading so the Loading panel and click sound show first;
        // PlayGame is found by its name, so renaming it breaks the load.
        Invoke("PlayGame", 1);
    }

    void PlayGame()
    {
        Application.LoadLevel("GamePlay");
    }

    /// <summary>
    /// Closes both Settings and AboutUs, whichever one is open, and brings the particles back.
    /// </summary>
    public void BackClicked()
    {
        ButtonClickSound.Play();
        WaterParticles.SetActive(true);
        Settings.SetActive(false);
        AboutUs.SetActive(false);
    }

    public void SettingsClicked()
    {
        WaterParticles.SetActive(false);
        ButtonClickSound.Play();
        Settings.SetActive(true);
    }

    public void AboutUsClicked()
    {
        WaterParticles.SetActive(false);
        ButtonClickSound.Play();
        AboutUs.SetActive(true);
    }

    void Update()
    {
    }
}
