/*
 * When TimeOverBaby is called, shows the fail dialogue and a second later may request an
 * interstitial ad, using PlayerPrefs counters that GameComplete also updates.
 */
using UnityEngine;
using SelteMex;

public class GameFail : MonoBehaviour 
{
	//.. Failed Dialogue
	public GameObject FailDialogue;
	// Use this for initialization
	void Start () 
	{
	
	}
	
    //... If time got over
	public void TimeOverBaby()
	{
		FailDialogue.SetActive (true);
        Invoke("CallAds", 1f);
    }
    void CallAds()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            int adcount = PlayerPrefs.GetInt("GameOverAdCount", 0);
            // Only every other call asks for an ad, while the counter rises on each call: for
            // counts 0, 1, 2 the result is ad, skip, ad.
            if (adcount % 2 == 0)
            {
               
                int gameoveradshown =  PlayerPrefs.GetInt("GameOverAdShown", 0);
                // Each shown ad alternates the placement name between GamePlay and GamePlay1.
                if (gameoveradshown % 2 == 0)
                {
                    MelrovikAds.getInterestitial("GamePlay");
                   
                }
                else
                {
                    MelrovikAds.getInterestitial("GamePlay1");
                }
                gameoveradshown = gameoveradshown + 1;
                PlayerPrefs.SetInt("GameOverAdShown", gameoveradshown);
            }

            adcount = adcount + 1;
            PlayerPrefs.SetInt("GameOverAdCount", adcount);
        }
    }
    // Update is called once per frame
    void Update () 
	{
	
	}
}
