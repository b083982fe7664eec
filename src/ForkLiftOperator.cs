using UnityEngine;

/// <summary>
/// Moves this object up or down while a lift button is held. If both are held, only up applies, as
/// that branch is checked first.
/// </summary>
public class ForkLiftOperator : MonoBehaviour 
{
	//... to understand if the player picked up the cars with forklift
	public bool liftedUp = false;
	public bool liftedDown = false;

	//... lifting up the fork lifter
	public AudioSource LifterUp;
	public AudioSource LifterDown;

	//... to get the UI - Lifting up and down the car
	public GameObject UpDownButtons;

	//... to view the fork lifter
	public GameObject forkLifterCamera;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		//...Up
		if (liftedUp)
		{
			 
			// ... if the point is below value (only then the condition is true) 


			if (gameObject.transform.position.y < 8.25f)
			{
				
				// Speed grows with height: at y = 8 it rises 0.8 units per second. It stops once y
				// passes 8.25, overshooting by at most one frame's step; lowering mirrors this
				// with a floor of 6.4. Translate uses local axes, so this assumes the object stays
				// upright.
				gameObject.transform.Translate(0, gameObject.transform.position.y * (Time.deltaTime*0.1f),0);
			}

		}	
		//...Down
		else if (liftedDown)
		{
			

			// ... if the point is above value ( only then the condition is true )
			
			if (gameObject.transform.position.y >6.4f)
			{
				// it takes the fork lifter position and multiplies small value in Y. thus increasing the fork lifting thickness
				// to the separate values, using "-"before Time.deltaTime*0.1f, to lift and down in different directions
				//... forwards and backwards.
				
				gameObject.transform.Translate(0, gameObject.transform.position.y * (-Time.deltaTime*0.1f),0);
			}
			
		}	
	
	}
	
	public void LifterClicked()									 /**   Fork lifter UI's Enable */
	{
		// The buttons and the lift camera are toggled together, so they always match.
		if (UpDownButtons.activeSelf == false)
		{
			UpDownButtons.SetActive (true);
			forkLifterCamera.SetActive(true);
		}
		else if (UpDownButtons.activeSelf == true)
		{
			UpDownButtons.SetActive (false);
			forkLifterCamera.SetActive(false);
		}
	}

	public void lifterUpPressed()
	{
		liftedUp = true;
        LifterUp.Play();
	}
	
	public void lifterUpReleased()
	{
		liftedUp = false;
        LifterUp.Stop();
	}
	
	public void lifterDownPressed()
	{
		liftedDown = true;
        LifterDown.Play();
	}
	
	public void lifterDownReleased()
	{
		liftedDown = false;
        LifterDown.Stop();
	}
}
