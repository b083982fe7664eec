/*
 * Button handlers that each open one fixed web or store page through Application.OpenURL; none
 * keeps state, so the handlers can be wired to buttons in any order.
 */
using UnityEngine;

public class aboutUsScript : MonoBehaviour {
    public void facebookButtonClicked()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio");
    }

    public void twitterButtonClicked()
    {
        Application.OpenURL("https://twitter.com/examplestudio");
    }

    public void gPlusButtonClicked()
    {
        Application.OpenURL("https://plus.google.com/+ExampleStudioChannel/posts");
    }

    public void youtubeButtonClicked()
    {
        Application.OpenURL("https://www.youtube.com/user/examplestudio");
    }

    public void moreButtonClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio&hl=en");
    }

    /// <summary>
    /// These four handlers each open a single app's store page; the page opened is set only by the
    /// URL string, not by the method name.
    /// </summary>
    public void trainSniper()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.trainsniper");
    }
    public void policeBus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.prisonertransport");
    }

    public void cityHeli()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.helicopterrescue");
    }

    public void armyTank()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.busdriver");
    }
}
