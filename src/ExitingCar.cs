using UnityEngine;
using EVP;

public class ExitingCar : MonoBehaviour 
{
	//... enabling/disabling the car controls
	public GameObject CarControls;
	public GameObject ValetControls;
	
	//... enabling/disabling the valet boy,after valet boy exits the car
	public GameObject ValetBoy;
	
	//... driver's Camera
	public GameObject DriverCamera;
	
	// ... where driver exits the car
	public GameObject ExitPoint;
	
	// ...  where driver enters the new car after model swap
	public GameObject EnterPoint;
	
	// ... button to exit the car
	public GameObject ExitButton;
	
	// ...  valetboy
	public GameObject Driver;
	
	//.. for level 2,point where driver is parked
	public GameObject ParkingImage;
	
	//...Car models to play exiting car procedure ( contains all 5 models )
	public GameObject[] CarModel;
	public GameManager gameManager;
    public AudioSource Buttonclick;
    public VehicleController vehicleController;
    public GameObject MainCamera;
    public GameObject CarParkedDialogue;
    
    void  Start()
    {
	
    }
	
    /// <summary>
    /// Exit cutscene: the driver camera replaces the main one, the driver animates out at ExitPoint
    /// and the level's car model plays its own animation. Driving UI stays hidden until
    /// StartWalking swaps in the valet five seconds later.
    /// </summary>
    public void  ExitClicked()
    {
        Buttonclick.Play();
        // ... Activate Driver Camera ( wiring camera )
        DriverCamera.SetActive(true);
        MainCamera.SetActive(false);
		
        //... Driver exiting the car procedure 
        Driver.transform.position= ExitPoint.transform.position;
        Driver.transform.rotation= ExitPoint.transform.rotation;
        // The clip name must exist on the Animation component, or the indexer yields null and this
        // line throws.
        Driver.GetComponent<Animation>().clip= (Driver.GetComponent<Animation>())["Exiting_Car"].clip;
        Driver.GetComponent<Animation>().Play();
        // ... car model exiting the car procedure
        CarModel[(PlayerPrefs.GetInt("Level",1)-1)%5].GetComponent<Animation>().Play();
        ExitButton.SetActive(false);
        CarControls.SetActive(false);
        ParkingImage.SetActive(false);
        CarParkedDialogue.SetActive(false);
        Invoke("StartWalking", 5f);
    }

    void  StartWalking()
    {
        Driver.transform.position = EnterPoint.transform.position; 
        Driver.transform.rotation = EnterPoint.transform.rotation;
        // The valet appears where the driver stood, so the controllable character takes the
        // driver's place.
        ValetBoy.transform.position = Driver.transform.position;
        // The entering clip is only assigned here, not played, and the driver is then deactivated.
        Driver.GetComponent<Animation>().clip = (Driver.GetComponent<Animation>())["Entering_Car"].clip;

        ValetControls.SetActive(true);
        ValetBoy.SetActive(true); 
        Driver.SetActive(false);
    }

    void  Update()
    {
        Debug.Log(gameObject.transform.rotation.z);
        //... the car leaning more than 60 degrees to either side has tipped over
        if(Mathf.DeltaAngle(0,vehicleController.gameObject.transform.rotation.eulerAngles.z)>60)
        {
            Debug.Log("asdasdasd");
            vehicleController.ResetVehicle();
        }

        else
        if( Mathf.DeltaAngle(0,vehicleController.gameObject.transform.rotation.eulerAngles.z)<-60)
        {
            Debug.Log("asdasdasssdfsd");
            vehicleController.ResetVehicle();
        }
    }
}
