//... Stand-in for the vehicle-physics package (EVP): no physics here, only what the scripts call.
using UnityEngine;

namespace EVP
{
	public class VehicleController : MonoBehaviour
	{
		//... sets the vehicle upright, keeping its position and heading
		public void ResetVehicle()
		{
			transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0);
		}
	}

	//... which of the scene's vehicles the player controls
	public class VehicleManager : MonoBehaviour
	{
		public int defaultVehicle;
	}

	//... holds the body still while paused and lets it go on resume
	public class RigidbodyPause : MonoBehaviour
	{
		public bool paused;
		public void Paused() { paused = true; }
		public void Resumed() { paused = false; }
	}
}
