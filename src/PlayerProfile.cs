/*
 * Shows and stores the player's name and the jobs-done count, which is Level - 1 because the saved
 * level starts at 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerProfile : MonoBehaviour {

	public GameObject EnterName;
	public InputField Name;
	public Text PlayerName;
	public Text JobsDone;

	// Use this for initialization
	void Start () {
		PlayerName.text = PlayerPrefs.GetString("PlayerName","Player Name");
		JobsDone.text = (PlayerPrefs.GetInt("Level",1)-1).ToString();
	}

	public void JobUpdate(){
		JobsDone.text = (PlayerPrefs.GetInt("Level",1)-1).ToString();
	}

	public void EditNameClicked(){
		EnterName.SetActive(true);
	}


	public void okEnterNameClicked(){
		EnterName.SetActive(false);
		PlayerName.text = Name.text;
		PlayerPrefs.SetString("PlayerName",PlayerName.text);

		// Any of five fixed test names sets RemoveAds and Dev to 1 and asks the ad library to drop
		// all ads; GameManager then skips pause ads and GameStart shows the Dev object.
		if(Name.text == "tester1"||Name.text == "tester2"||Name.text == "tester3"||Name.text == "tester4"||Name.text == "tester5"){
			PlayerPrefs.SetInt("RemoveAds",1);
			PlayerPrefs.SetInt("Dev",1);
			SelteMex.MelrovikAds.removeAllAds();
		}
	}
}
