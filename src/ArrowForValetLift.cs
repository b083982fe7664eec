/*
 * Keeps a guide arrow turned toward a target. UpdateTarget aims it at the Destination entry whose
 * same-index Objectives entry is the first active one, and UpdateTargetStartingPoint aims it at
 * the start point. Update re-aims it every frame while it is shown.
 */
using UnityEngine;

public class ArrowForValetLift : MonoBehaviour {

	public GameObject arrow;
	public GameObject[] Destination;
	public GameObject StartingPoint;
	public GameObject[] Objectives;
	private Transform target;

	public void UpdateTarget(){
		arrow.SetActive(true);

		for (int i = 0; i < Objectives.Length; i++)
	     {
	         if (Objectives[i].activeSelf)
	         {
	             target = Destination[i].transform;
	             break;
	         }
	     }
	}

	public void UpdateTargetStartingPoint(){
		arrow.SetActive(true);
		target = StartingPoint.transform;
	}	

	void Update () {
		if(arrow.activeSelf){
			arrow.transform.LookAt(target,Vector3.up);
		}
		
	}
}
