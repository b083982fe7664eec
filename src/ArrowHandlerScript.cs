using UnityEngine;

/// <summary>
/// Aims the guide arrow at whichever transform other scripts assign to target.
/// </summary>
public class ArrowHandlerScript : MonoBehaviour 
{
	//... Arrows handler
	public GameObject arrow;
	//... for desination handler
	public GameObject[] Destination;
	int levelNumber = 0;
    [HideInInspector]
    public Transform target;
	public GameObject[] FloorSlopes;

	// Use this for initialization
	void Start () 
	{
		;
	}

	// Update is called once per frame
	void Update () 
	{
		// Re-aimed every frame, so a new target takes effect on the next frame.
		arrow.transform.LookAt(target, Vector3.up);   
	}

	void UpdateTarget ()
	{
		if (target.name == "Objective1")
		{
			FloorSlopes[0].SetActive(true);
		}
		else if (target.name == "Objective1")
		{
			FloorSlopes[0].SetActive(true);
		}
	} 

    public void UpdateTargetTransform()
    {
	  // Always the first destination, whatever the current level.
	  target = Destination [0].transform;
    }
}
