/*
 * A mission pickup. On start it either restores a saved in-progress mission or rolls a new one,
 * with type 1 to 3, a destination, and time and money scaled by distance. A "Connector" collider
 * touching it while no mission runs shows the details and pauses the game. TakeMission starts
 * timer and/or health tracking, and DoneMission or CancelMission (timer out or health at zero)
 * ends the run, regenerates the offer and deactivates the object. The static currentMission marks
 * the mission being shown or run.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionScript : MonoBehaviour
{
    public int missionId;
    [HideInInspector]
    public int missionType;
    [HideInInspector]
    public int missionMoney = 10;
    [HideInInspector]
    public int missionXp = 10;
    [HideInInspector]
    public int missionTime;
    [HideInInspector]
    public int currentTime;
    [HideInInspector]
    public int missionHealth = 100;
    public GameObject markerObject;
    [HideInInspector]
    public DestinationPointScript currentDestinationPoint;
    [HideInInspector]
    public bool isTake;

    public GameObject[] marker;

    /// <summary>
    /// Set when details are shown or a save loads, and cleared on decline, cancel or completion.
    /// MyGameManager reads it to choose which missions stay active and what to save.
    /// </summary>
    public static MissionScript currentMission;

    /// <summary>
    /// Payout of the most recently completed mission.
    /// </summary>
    public static int doneMissionMoney;

    private bool isActive = true;

    public void OnEnable()
    {

    }

    public void MyStart()
    {
        // CancelMission and DoneMission store -1 here, meaning no mission is in progress.
        if (GameSaver.LoadCMissionId() == missionId)
        {
            LoadMission(GameSaver.LoadMission());
        }
        else
        {
            // Mission 0 gets a fixed type-1 route to destination point 0. Every other id rolls at
            // random.
            if (missionId != 0)
            {
                GenerateMission();
            }
            else
            {
                GenerateMission0();
            }
        }
    }

    /// <summary>
    /// Runs once per second by rescheduling itself with Invoke. It stops when isTake is false, so
    /// ending the mission ends the chain at the next tick. For example, currentTime goes 1 to 0 and
    /// CancelMission runs.
    /// </summary>
    public void StartTimer()
    {
        if (isTake)
        {
            currentTime--;
            GameMenu.SetTimer(currentTime);
            if (currentTime > 0)
            {
                Invoke("StartTimer", 1);
            }
            else
            {
                CancelMission();
            }
        }
    }

    public void GenerateMission()
    {
        foreach (GameObject go in marker)
        {
            go.SetActive(false);
        }
        // The integer Random.Range excludes its maximum, so the type is 1, 2 or 3 and the marker
        // index is 0 to 2.
        missionType = Random.Range(1, 4);
        marker[missionType - 1].SetActive(true);
        markerObject.SetActive(true);
        GetDestinationPoint();
        float dist = Vector3.Distance(currentDestinationPoint.gameObject.transform.position, gameObject.transform.position);
        // Distance times the per-unit rate, truncated to int. A distance of 120.7 with a rate of 1
        // gives 120 seconds.
        missionTime = (int)(dist * FindObjectOfType<MyGameManager>().missionTimePerKM);
        missionMoney = (int)(dist * FindObjectOfType<MyGameManager>().missionMoneyPerKM);
        currentTime = missionTime;
        missionHealth = 100;
        FixMissionTrigger();
    }

    /// <summary>
    /// Type 1 gets a deeper trigger box: depth 5 instead of 3.
    /// </summary>
    void FixMissionTrigger()
    {
        if (missionType == 1)
        {
            gameObject.GetComponent<BoxCollider>().size = new Vector3(2, 4, 5);
        }
        else
        {
            gameObject.GetComponent<BoxCollider>().size = new Vector3(2, 4, 3);
        }
    }

    public void GenerateMission0()
    {
        foreach (GameObject go in marker)
        {
            go.SetActive(false);
        }
        missionType = 1;
        marker[missionType - 1].SetActive(true);
        markerObject.SetActive(true);

        DestinationPointScript[] dps = FindObjectsOfType<DestinationPointScript>();
        foreach (DestinationPointScript dp in dps)
        {
            // If several points have id 0, the last one found wins.
            if (dp.dPointId == 0)
            {
                currentDestinationPoint = dp;
            }
        }
        float dist = Vector3.Distance(currentDestinationPoint.gameObject.transform.position, gameObject.transform.position);
        missionTime = (int)(dist * FindObjectOfType<MyGameManager>().missionTimePerKM);
        missionMoney = (int)(dist * FindObjectOfType<MyGameManager>().missionMoneyPerKM);
        currentTime = missionTime;
        missionHealth = 100;
        FixMissionTrigger();
    }

    /// <summary>
    /// Stops the truck, shows the destination and pauses. The player's answer then leads to
    /// TakeMission or NoTakeMission.
    /// </summary>
    public void ShowMissionDetails()
    {
        FindObjectOfType<CarScript>().StopTruck();
        currentDestinationPoint.ShowPoint();
		currentMission = this;
		GameMenu.ShowPanel("MissionPanel");
        GameMenu.SetMType(missionType);
        GameMenu.PauseGame(true);
    }

    public void TakeMission()
    {
        // Type 1 is timed only, type 2 tracks health only, and type 3 does both. The first tick
        // comes one second after taking.
        if (missionType == 1)
        {
            GameMenu.ShowPanel("TimerPanel");
            Invoke("StartTimer", 1);
        }
        if (missionType == 2)
        {
            GameMenu.ShowPanel("Health1Panel");
            GameMenu.SetMissionHealth(missionHealth);
        }
        if (missionType == 3)
        {
            GameMenu.ShowPanel("TimerPanel");
            GameMenu.ShowPanel("HealthPanel");
            GameMenu.SetMissionHealth(missionHealth);
            Invoke("StartTimer", 1);
        }

        foreach (GameObject go in marker)
        {
            go.SetActive(false);
        }
        // currentMission is already this mission here, so DisableMissions keeps it active and
        // hides the others.
        MyGameManager.DisableMissions();
        MyGameManager.isMissionStart = true;
        isTake = true;
        // The trailer index is the type minus one, the same as the marker index.
        CarScript.ShowTrailer(missionType - 1);
        markerObject.SetActive(false);
        GameMenu.HidePanel("MissionPanel");
        GameMenu.PauseGame(false);
        // isTake is already set, so SaveGame's call to SaveMission records this mission.
        MyGameManager.SaveGame();
    }

    public void NoTakeMission()
    {
        currentMission = null;
        currentDestinationPoint.HidePoint();
        GameMenu.PauseGame(false);
    }

    /// <summary>
    /// Clears currentMission before SaveGame, so the save holds no mission, matching the -1 id
    /// written below.
    /// </summary>
    public void CancelMission()
    {
        if (currentMission)
        {
            currentMission = null;
        }
		GameMenu.ShowPanel("FMissionPanel");
        currentDestinationPoint.HidePoint();
        MyGameManager.isMissionStart = false;
        isTake = false;
        GameMenu.SetTimer(0);
        GameMenu.PauseGame(true);
        CarScript.HideTrailer();
        GameSaver.SaveCMissionId(-1);
        GameMenu.HidePanel("TimerPanel");
        GameMenu.HidePanel("HealthPanel");
        GameMenu.HidePanel("Health1Panel");
        MyGameManager.EnableMissions();
        markerObject.SetActive(true);
        // Rolled before deactivation so the next activation shows a fresh offer.
        GenerateMission();
        MyGameManager.SaveGame();
        gameObject.SetActive(false);
    }

    public void DoneMission()
    {
        if (currentMission)
        {
            currentMission = null;
        }
        MyGameManager.AddMoney(missionMoney);
        // XP rises by exactly one per completion; missionXp is not used for it.
        MyGameManager.AddXp();
        doneMissionMoney = missionMoney;
        GameMenu.SetDMoney(missionMoney);
        GameMenu.ShowPanel("DoneMissionPanel");
        currentDestinationPoint.HidePoint();
        GameSaver.SaveCMissionId(-1);
        MyGameManager.isMissionStart = false;
        isTake = false;
        GameMenu.SetTimer(0);
        GameMenu.PauseGame(true);
        CarScript.HideTrailer();
        GameMenu.HidePanel("TimerPanel");
        GameMenu.HidePanel("HealthPanel");
        GameMenu.HidePanel("Health1Panel");
        markerObject.SetActive(true);
        GenerateMission();
        MyGameManager.EnableMissions();
        MyGameManager.SaveGame();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Only types 2 and 3 take damage. Health 100 hit by 60 twice goes to 40, then -20, which
    /// cancels the mission.
    /// </summary>
    public void AddDamage(int d)
    {
        if (missionType > 1)
        {
            missionHealth-=d;
            GameMenu.SetMissionHealth(missionHealth);
            if (missionHealth <= 0)
            {
                CancelMission();
            }
        }
    }

    public void OnTriggerEnter(Collider other)
    {
		Debug.Log (other.tag);
        if (!MyGameManager.isMissionStart && isActive && other.tag == "Connector")
        {
            ShowMissionDetails();
        }
    }

    /// <summary>
    /// Picks a random "DestinationPoint" inside a distance band that widens with XP, capped at 15.
    /// With min 100, max 150, plus 10 and xp 4, pDist is 40 and the band is 120 to 190. If nothing
    /// fits, any point at least minDist away qualifies.
    /// </summary>
    public void GetDestinationPoint()
    {
        List<GameObject> availablePoints = new List<GameObject>();
        int xp = MyGameManager.playerXp;
        if (xp > 15)
        {
            xp = 15;
        }
        float minDist = FindObjectOfType<MyGameManager>().missionMinDistance;
        float maxDist = FindObjectOfType<MyGameManager>().missionMaxDistance;
        float pDist = FindObjectOfType<MyGameManager>().missionPlusDistance * xp;
        foreach (GameObject go in GameObject.FindGameObjectsWithTag("DestinationPoint"))
        {
            float dist = Vector3.Distance(gameObject.transform.position, go.transform.position);
            if (dist >= minDist + pDist / 2 && dist <= maxDist + pDist)
            {
                availablePoints.Add(go);
            }
        }
        if (availablePoints.Count == 0)
        {
            foreach (GameObject go in GameObject.FindGameObjectsWithTag("DestinationPoint"))
            {
                float dist = Vector3.Distance(gameObject.transform.position, go.transform.position);
                if (dist >= minDist)
                {
                    availablePoints.Add(go);
                }
            }
        }
        int rand = Random.Range(0, availablePoints.Count);
        currentDestinationPoint = availablePoints[rand].GetComponent<DestinationPointScript>();
    }

    /// <summary>
    /// Expects seven values in the order SaveMission writes them. It hides the other points, then
    /// TakeMission restores the panels and timer.
    /// </summary>
    public void LoadMission(int[] a)
    {
        currentMission = this;
        missionType = a[0];
        missionMoney = a[1];
        missionXp = a[2];
        missionTime = a[3];
        currentTime = a[4];
        missionHealth = a[5];
        int dId = a[6];
        Debug.Log(dId);
        DestinationPointScript[] dps = FindObjectsOfType<DestinationPointScript>();
        foreach (DestinationPointScript dp in dps)
        {
            if (dp.dPointId == dId)
            {
                currentDestinationPoint = dp;
            }
            else
            {
                dp.HidePoint();
            }
        }
        currentDestinationPoint.ShowPoint();
        TakeMission();
    }

    /// <summary>
    /// Writes only a taken mission, with arguments in the order LoadMission reads them back.
    /// </summary>
    public void SaveMission()
    {
        if (isTake)
        {
            GameSaver.SaveCMissionId(missionId);
            GameSaver.SaveMission(missionType, missionMoney, missionXp, missionTime, currentTime, missionHealth, currentDestinationPoint.dPointId);
        }
    }
}
