/*
 * Moves a walking character with on-screen button input and hands control to a car when the player
 * enters it. Key-down and key-up handlers set the walking and running flags, and Update turns
 * those flags into an animation clip and forward movement each frame. Trigger contact with an
 * object tagged CarModel shows the enter button and stores that car's Animation. EnterKeyPressed
 * later plays that animation, switches on the driver objects and deactivates this character.
 */
using UnityEngine;

public class WalkingInputController : MonoBehaviour
{
    private bool isWalking;
    private bool isRunning;
    public GameObject ValetControls;
    public GameObject EnteringButton;
    public GameObject CarDriver;
    public GameObject DriverCamera;
    public AudioSource PersonRunning;
    public AudioSource PersonWalking;
    public AudioSource CarDoorOpen;
    public AudioSource CarDoorClose;
    public AudioSource Buttonclick;
    private Animation Animations;
    private Animation CarDoorAnimation;

    void Awake()
    {
        isWalking = false;
        isRunning = false;
    }

    void Start()
    {
        Animations = gameObject.GetComponent<Animation>();
        // AlwaysAnimate keeps the clips playing even when the character is off screen.
        Animations.cullingType = AnimationCullingType.AlwaysAnimate;
        Animations.clip = Animations["Idle"].clip;
    }

    public void SetIdle()
    {
        isRunning = false;
        isWalking = false;
    }

    void Update()
    {
        // Walking wins over running when both flags are set: walking moves 1 unit per second along
        // local forward, and running moves 3.
        if (isWalking)
        {
            Animations.clip = Animations["Walk"].clip;
            Animations.Play();
            transform.Translate(Vector3.forward * Time.deltaTime);
        }
        else if (isRunning)
        {
            Animations.clip = Animations["Run"].clip;
            Animations.Play();
            transform.Translate(Vector3.forward * Time.deltaTime * 3);
        }
        else if (Animations.clip != Animations["Take_Item"].clip)
        {
            Animations.clip = Animations["Idle"].clip;
            Animations.Play();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "CarModel")
        {
            // Kept for EnterKeyPressed; it is not cleared on exit, so it holds the last car
            // touched.
            CarDoorAnimation = other.gameObject.GetComponent<Animation>();
            EnteringButton.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "CarModel")
        {
            EnteringButton.SetActive(false);
        }
    }

    //Input functions for walking
    public void WalkKeyDown()
    {
        if (gameObject)
        {
            isWalking = true;
        }
        PersonWalking.Play();
    }

    public void WalkKeyUp()
    {
        isWalking = false;
        PersonWalking.Stop();
    }

    //Input functions for running
    public void RunningKeyDown()
    {
        isRunning = true;
        PersonRunning.Play();
    }

    public void RunningKeyUp()
    {
        isRunning = false;
        PersonRunning.Stop();
    }

    public void EnterKeyPressed()
    {
        WalkKeyUp();
        RunningKeyUp();
        Buttonclick.Play();
        ValetControls.SetActive(false);
        CarDoorAnimation.Play();
        // The door open sound plays after 1 second and the close sound 2.7 seconds after that,
        // which is 3.7 seconds after entry.
        Invoke("CarDoorOpenSound", 1);
        CarDriver.SetActive(true);
        CarDriver.GetComponent<DrivingCar>().EnteringCar();
        DriverCamera.SetActive(true);
        DriverCamera.GetComponent<Animation>().Play();
        gameObject.SetActive(false);
    }

    public void CarDoorOpenSound()
    {
        CarDoorOpen.Play();
        Invoke("CarDoorCloseSound", 2.7f);
    }

    public void CarDoorCloseSound()
    {
        CarDoorClose.Play();
    }
}
