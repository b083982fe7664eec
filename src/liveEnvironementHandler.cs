using UnityEngine;

/// <summary>
/// Turns on one of three sets of background cars, people and dummies, chosen by Level % 3.
/// </summary>
public class liveEnvironementHandler : MonoBehaviour {
	public GameObject[] Cars;
	public GameObject[] People;
	public GameObject[] Dummies;
	private int environmentSet;
	// Use this for initialization
	void Start () {
		// Gives index 0 to 2; for example level 4 uses set 1, so each array needs three entries.
		environmentSet = PlayerPrefs.GetInt("Level",1)%3;
		Cars[environmentSet].SetActive(true);
		People[environmentSet].SetActive(true);
		Dummies[environmentSet].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
