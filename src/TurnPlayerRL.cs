using UnityEngine;

/// <summary>
/// Rotates this object about its local Y axis from the horizontal drag of one touch, read each
/// physics step.
/// </summary>
public class TurnPlayerRL : MonoBehaviour {

	public float rotationSpeedFactor; //Change this factor, to make the rotation speed faster or slower.
	public bool enableTouch;
	/// <summary>
	/// The rect is built once from the screen size at creation, so it does not follow later
	/// resolution or orientation changes.
	/// </summary>
	private Rect dragArea = new Rect(0, 0, Screen.width, Screen.height);	//Drag area covering the whole screen
	
	private float input1check = 359f;
	private float input2check;

	void FixedUpdate () {
		// With two to four fingers down only the newest touch drives rotation; five or more
		// touches rotate nothing.
		if(Input.touchCount == 2) {	//Delta of the 2nd touch
			//Input 2-finger
			float input2DragXDelta = Input.GetTouch(1).deltaPosition.x * rotationSpeedFactor;
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y + input2DragXDelta, transform.localEulerAngles.z); 
		}
		if(Input.touchCount == 3) {	//Delta of the 3rd touch
			//Input 3-finger
			float input3DragXDelta = Input.GetTouch(2).deltaPosition.x * rotationSpeedFactor;
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y + input3DragXDelta, transform.localEulerAngles.z); 
		}
		if(Input.touchCount == 4) {	//Delta of the 4th touch
			//Input 4(i.e. max)-finger
			float input4DragXDelta = Input.GetTouch(3).deltaPosition.x * rotationSpeedFactor;
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y + input4DragXDelta, transform.localEulerAngles.z); 
		}
		// A single finger rotates only when enableTouch is set and the touch lies inside the drag
		// area.
		if(Input.touchCount == 1 && enableTouch == true) {	//Delta of 1st touch respercive to drag area on screen
			//Input 1-finger
			if (this.dragArea.Contains(Input.GetTouch(0).position)) {
				float input1DragXDelta = Input.GetTouch(0).deltaPosition.x * rotationSpeedFactor;
				transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y + input1DragXDelta, transform.localEulerAngles.z); 
			}
		}
	}
	
}
