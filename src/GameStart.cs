/*
 * On scene start, shows the Dev object when the Dev preference is 1 and caches the saved Level.
 */
using UnityEngine;

public class GameStart : MonoBehaviour {

	public GameObject[] CarEntryModel;
	public GameObject Dev;
	private int Level;
	void Start () {

		if(PlayerPrefs.GetInt("Dev",0) == 1){
			Dev.SetActive(true);
		}
		Level = PlayerPrefs.GetInt("Level",1);
		
	}

	void EnteringScene(){
		


	}

	

}
