/*
 * On the first trigger entry by an object tagged ForkLifterCar, shows the objective-complete
 * dialogue and hides the dust particles.
 */
using UnityEngine;

public class ForkLifterCarPlaced : MonoBehaviour 
{
	public GameObject ObjectiveCompleteDialogue;
	public GameObject DustParticles;

	private bool isPlaced;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.tag.Equals("ForkLifterCar"))
		{
			// isPlaced latches, so later entries do nothing.
			if (isPlaced == false) 
			{
				ObjectiveCompleteDialogue.SetActive (true);
				DustParticles.SetActive (false);
				isPlaced = true;
			}
		}
	}

    // Update is called once per frame
    void Update()
    {
	  
	}
}
