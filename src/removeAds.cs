/*
 * Sells ad removal: the button starts a purchase with this object as the listener, and
 * PurchaseSuccessful stores a RemoveAds flag so later Starts hide the button.
 */
using UnityEngine;
using TorlaRa;
using SelteMex;


public class removeAds : MonoBehaviour, IinAppPurchaseEvents
{
    public GameObject removeAdsButton;
    public AudioSource buttonSound;
    void Start()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 1)
        {
            removeAdsButton.SetActive(false);
        }
    }

    public void PurchaseSuccessful(string Id)
    {
        // The product id is ignored, so any successful purchase reported here sets the flag.
        PlayerPrefs.SetInt("RemoveAds", 1);
        removeAdsButton.SetActive(false);
        MelrovikAds.removeAllAds();
    }

    public void removeAdsButtonClicked()
    {
        buttonSound.Play();
        handlerIAPItem("com.example.carparking.removeads");
    }

    public void handlerIAPItem(string id)
    {
        AndroidInAppPurchases.PurchaseItem(id, this);
    }
}
