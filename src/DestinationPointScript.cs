/*
 * Marks a delivery point that completes the current mission when a trailer is in place. ShowPoint
 * arms the point and shows its marker, and HidePoint disarms it. While the point is armed,
 * Trailer-tagged colliders are counted as they enter and leave. Once two are inside at once, the
 * truck is halted and moved to the stand point. The mission is then finished, and the delivered
 * trailer model for that mission type is shown.
 */
using UnityEngine;

public class DestinationPointScript : MonoBehaviour
{

    public int dPointId;

    private bool pointActive = false;

    public Transform playerPosinionPoint;
    public GameObject markerObject;
    public GameObject[] trailers;
    private int c;

    public void OnEnable()
    {
    }

    public void Start()
    {
        // A saved mission id of -1 hides the marker at start.
        if (GameSaver.LoadCMissionId() == -1)
        {
            markerObject.SetActive(false);
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (pointActive)
        {
            if (other.tag == "Trailer")
            {
                c++;
                // The count must reach 2, so the first entry alone does nothing; it is reset to 0
                // once the delivery completes.
                if (c > 1)
                {

                    FindObjectOfType<CarScript>().StopTruck();

                    // Keeps the truck's current height and takes only x and z from the stand
                    // point.
                    GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(playerPosinionPoint.position.x, GameObject.FindGameObjectWithTag("Player").transform.position.y, playerPosinionPoint.position.z);
                    GameObject.FindGameObjectWithTag("Player").transform.rotation = playerPosinionPoint.rotation;

                    int mission = MissionScript.currentMission.missionType;
                    c = 0;
                    MissionScript.currentMission.DoneMission();
                    ShowTrailer(mission);
                }
            }
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (pointActive)
        {
            if (other.tag == "Trailer")
            {
                c--;
            }
        }
    }

    public void HidePoint()
    {
        pointActive = false;
        markerObject.SetActive(false);
    }

    public void ShowPoint()
    {
        Debug.Log(gameObject.name + "show");
        pointActive = true;
        markerObject.SetActive(true);
        Debug.Log(markerObject.transform.position);
        HideTrailer();
    }

    public void ShowTrailer(int missionType)
    {
        // Mission types start at 1, so type 1 shows trailers[0].
        trailers[missionType - 1].SetActive(true);
    }

    public void HideTrailer()
    {
        foreach (GameObject g in trailers)
        {
            g.SetActive(false);
        }
    }

}
