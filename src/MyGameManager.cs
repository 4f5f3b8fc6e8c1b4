/*
 * Holds the player's money, XP and truck as statics, with a static instance. Start gathers the
 * tagged mission, car-shop and destination objects and spawns the truck from a save or at
 * startPoint. It then starts each MissionScript and shows random missions unless one is in
 * progress. AddMoney clamps money at zero and checks for game over, and SaveGame writes stats, the
 * active mission and the "Player" transform.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyGameManager : MonoBehaviour
{
    public Transform startPoint;
    public List<GameObject> playerTruckPrefabs;
    [HideInInspector]
    public List<GameObject> missions;
    [HideInInspector]
    public List<GameObject> carShops;
    [HideInInspector]
    public List<GameObject> destinationPoints;
    public List<GameObject> cargoObjects;
    public List<GameObject> carAIPrefabs;

    public static int playerXp;
    public static int playerCTruck;
    public static bool isMissionStart;

    public float missionMinDistance = 100;
    public float missionMaxDistance = 150;
    public float missionPlusDistance = 10;
    public float missionTimePerKM = 1;
    public float missionMoneyPerKM = 1;
    public float carAISpawnDistance = 200;
    public float carAISpeed = 5;
    public float damagePerKM = 1;
    public float damageTrailerPerKM = 0.5f;

    /// <summary>
    /// Set in Awake so the static helpers can reach this instance's lists, which means Awake must
    /// run before them.
    /// </summary>
    public static MyGameManager myGameManager;

    public static int playerMoney = 1000;

    public void Awake()
    {
        myGameManager = this;
    }



    // Use this for initialization
    public void Start()
    {
        // Statics outlive scene reloads, so they are reset here. LoadGame then overwrites them
        // from a save.
        playerMoney = 1000;
        playerXp = 0;
        isMissionStart = false;
        
        foreach (GameObject go in GameObject.FindGameObjectsWithTag("Mission"))
        {
            missions.Add(go);
        }

        foreach (GameObject go in GameObject.FindGameObjectsWithTag("CarShop"))
        {
            carShops.Add(go);
        }

        foreach (GameObject go in GameObject.FindGameObjectsWithTag("DestinationPoint"))
        {
            destinationPoints.Add(go);
        }

        if (GameSaver.LoadContinue() == 1)
        {
            LoadGame(GameSaver.LoadPlayer());
        }
        else
        {
            // On a new game the truck index still comes from the third value of the player save.
            playerCTruck = GameSaver.LoadPlayer()[2];
            Instantiate(playerTruckPrefabs[playerCTruck], startPoint.position, startPoint.rotation);
        }
        // Rolls the cargo index before any trailer enables.
        PricepTrailerScript.CreateCargo();

        MissionScript[] mss = FindObjectsOfType<MissionScript>();
        foreach (MissionScript ms in mss)
        {
            ms.MyStart();
        }

        // Hide first, then enable. Random missions are shown only when the stored id is -1,
        // meaning no mission in progress.
        DisableMissions();
        if(GameSaver.LoadCMissionId() == -1)
        {
            EnableMissions();
        }
        GameMenu.SetMoney(playerMoney);
        LoadSettings(GameSaver.LoadSettings());
        CheckGameOver();
       
    }

    public static void AddMoney(int m)
    {
        playerMoney += m;
        // 30 plus -50 becomes 0, which CheckGameOver treats as game over.
        if (playerMoney<0)
        {
            playerMoney = 0;
        }
        GameMenu.SetMoney(playerMoney);
        GameMenu.AddMoney(m);
        Debug.Log(playerMoney);
        CheckGameOver();
    }

    public static void AddXp()
    {
        playerXp++;
    }

    public static void EnableMissions()
    {
        PricepTrailerScript.CreateCargo();
        // Draws can repeat, so between one and five missions are switched on.
        for (int i = 0; i < 5; i++)
        {
            int rand = Random.Range(0, myGameManager.missions.Count);
            myGameManager.missions[rand].SetActive(true);
        }
        foreach (GameObject go in myGameManager.carShops)
        {
            go.SetActive(true);
        }
    }

    public static void DisableMissions()
    {
		Debug.Log ("DisableMissions");
        foreach (GameObject go in myGameManager.missions)
        {
            // With a current mission, only the other missions are hidden. Without one, only
            // mission 0 is shown, and only at zero XP.
            if (MissionScript.currentMission)
            {
                if(MissionScript.currentMission.missionId != go.GetComponent<MissionScript>().missionId)
                {
                    go.SetActive(false);
                }
            }
            else
            {
                if(go.GetComponent<MissionScript>().missionId == 0 && playerXp == 0)
                {
                    go.SetActive(true);
                }
                else
                {
                    go.SetActive(false);
                }
            }
            
        }
        foreach (GameObject go in myGameManager.carShops)
        {
            go.SetActive(false);
        }
    }

    public static void SaveGame()
    {
        GameSaver.SavePlayer(playerMoney, playerXp, playerCTruck);
        if (MissionScript.currentMission)
        {
            MissionScript.currentMission.SaveMission();
        }
        GameSaver.SavePlayerPosition(GameObject.FindGameObjectWithTag("Player").transform.position);
        GameSaver.SavePlayerRotation(GameObject.FindGameObjectWithTag("Player").transform.rotation.eulerAngles);
    }

    public static void LoadGame(int[] a)
    {
        playerMoney = a[0];
        playerXp = a[1];
        playerCTruck = a[2];
        Instantiate(myGameManager.playerTruckPrefabs[playerCTruck], GameSaver.LoadPlayerPosition(), Quaternion.Euler(GameSaver.LoadPlayerRotation()));
    }

    public void LoadSettings(int[] a)
    {
        Localization.cLanguage = a[0];
    }

    public static void CheckGameOver()
    {
        if(playerMoney <= 0)
        {
            GameMenu.ShowPanel("GameOverPanel");
            // Time is slowed almost to a stop rather than 0. Money above zero restores normal
            // speed.
            Time.timeScale = 0.001f;
            SaveGame();
        }
        else
        {
            GameMenu.HidePanel("GameOverPanel");
            Time.timeScale = 1;
        }
    }
}
