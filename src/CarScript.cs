/*
 * Manages the player truck's trailer hitch. Awake stores the single instance in a static field,
 * sets the body mass, hides the joint mesh and limits the joint's angles. The static ShowTrailer
 * and HideTrailer work through that instance, so a CarScript must have woken before they run. Each
 * adds or removes the same torque bonus and flips the camera distance, so the two must be called
 * in alternation. StopTruck pins the truck's position briefly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarScript : MonoBehaviour {

    private static CarScript carScript;

    public GameObject trailerJoinObject;
    public List<GameObject> trailers;
    public List<Vector3> trailerPosition;
    public float forceWithProcepPlus;


    private GameObject cTrailer;

    public bool addSphereCollider = true;


	// Use this for initialization
    public void Awake()
    {
        carScript = this;

        gameObject.GetComponent<Rigidbody>().mass = 1000;

        ConfigurableJoint j = trailerJoinObject.GetComponent<ConfigurableJoint>();
        trailerJoinObject.GetComponent<MeshRenderer>().enabled = false;
        // These limits hold the hitch within 10 degrees either way about X and 10 degrees about Z.
        j.lowAngularXLimit = new SoftJointLimit() { limit = -10 };
        j.highAngularXLimit = new SoftJointLimit() { limit = 10f };
        j.angularZLimit = new SoftJointLimit() { limit = 10f };
    }

    public void Start()
    {
        FindObjectOfType<RCCCarCamera>().MyStart();
    }
	
	public static void HideTrailer()
    {
        // The guard skips Destroy when no trailer has been spawned.
        if(carScript.cTrailer)
            Destroy(carScript.cTrailer);
        carScript.trailerJoinObject.SetActive(false);
        FindObjectOfType<RCCCarControllerV2>().engineTorque -= carScript.forceWithProcepPlus;
        FindObjectOfType<CameraManager>().FixCameraDistance();
        
    }

    public static void ShowTrailer(int a)
    {
        carScript.trailerJoinObject.SetActive(true);
        // a indexes both trailers and trailerPosition, so the lists must line up; for example, a =
        // 2 spawns trailers[2] at trailerPosition[2], relative to the hitch.
        carScript.cTrailer = Instantiate(carScript.trailers[a]);
        carScript.cTrailer.transform.parent = carScript.trailerJoinObject.transform;
        carScript.cTrailer.transform.localPosition = carScript.trailerPosition[a];
        carScript.cTrailer.transform.localRotation = Quaternion.Euler(Vector3.zero);
        carScript.cTrailer.SetActive(true);
        FindObjectOfType<RCCCarControllerV2>().engineTorque += carScript.forceWithProcepPlus;
        FindObjectOfType<CameraManager>().FixCameraDistance();
    }

    public void StopTruck()
    {
        StartCoroutine("StartStopTruck");
    }

    IEnumerator StartStopTruck()
    {
        // FreezePosition locks movement on all axes for half a second while rotation stays free;
        // afterward every constraint is cleared, including any set in the editor.
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
        yield return new WaitForSeconds(0.5f);
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
    }

}
