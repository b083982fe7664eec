using UnityEngine;
using System;

/// <summary>
/// Trigger for one floor; current is this trigger's 1-based floor number, set in the Inspector.
/// </summary>
public class FloorwiseGuidingArrow : MonoBehaviour 
{
	//... direction in levels where cars are parked
	public GameObject[] ParkedCars;
	//... direction in levels to floor
	public GameObject[] Floors;
	//... for original desination
	public GameObject[] Destination;

	//... calling for the Arrow Handler script
	public ArrowHandlerScript arrowScript;
	//... to get current level number
	public int current;
	//... to get required level floor number
	[HideInInspector]
	public int desired;
	//... structure of type GameObject to collect the destination position for the specified object
	GameObject ParkingTarget;
	
	void Start () 
	{
        StartNewObjective();
    }

    public void StartNewObjective()
    {
        // Every floor marker and its arrow child are re-enabled, so a new objective starts with
        // the whole route shown.
        for (int i =0 ; i< Floors.Length ; i++)
            //setting active to elements present inside Floors[]. and to child of Floors[] 
        {
			Floors[i].SetActive(true);
			Floors[i].transform.GetChild(0).gameObject.SetActive(true);
		}
		
		
		
		// Level 1 picks Destination[0]; Level must stay within 1..Destination.Length.
		ParkingTarget = Destination[PlayerPrefs.GetInt("Level", 1) - 1];
		
		// The slot's floor comes from its name; a name outside Objective1-6 keeps the previous
		// desired.
		if (ParkingTarget.name == "Objective1" )
		{
			desired = 1;
		} else
		if (ParkingTarget.name == "Objective2" )
		{
			desired = 2;
		} else
		if (ParkingTarget.name == "Objective3" )
		{
			desired = 3;
		}
		else
		if (ParkingTarget.name == "Objective4" )
		{
			desired = 4;
			
		}
		else
		if (ParkingTarget.name == "Objective5" )
		{
			desired = 5;
		} else
		if (ParkingTarget.name == "Objective6" )
		{
			desired = 6;
		}
		// Guidance always starts at the first floor.
		arrowScript.target = Floors[0].transform;
	}

	public void UpdateTarget ()
	{
		// Floors is 0-based and current 1-based, while ParkedCars is indexed by current, so it
		// needs one entry more than the highest floor number.
		Floors[(current-1)].transform.GetChild(0).gameObject.SetActive(false);
		ParkedCars[(current)].SetActive(true);
		// Below the slot's floor the arrow moves on to the next floor; on it, to the slot; above
		// it, target stays.
		if (current < desired)
		{
			arrowScript.target = Floors[(current)].transform;
		} 
		else if (current == desired)
		{
			arrowScript.target = Destination[(PlayerPrefs.GetInt("Level", 1) - 1)].transform;
		}
			
    }
    private void OnTriggerEnter(Collider other)
    {
        // Only the car tagged CarModel advances guidance; entering again repeats the step.
        if(other.gameObject.tag.Equals("CarModel"))
        {
            UpdateTarget();
        }
    }

    // Update is called once per frame
    void Update () 
	{
		
	}
	
}
