/*
 * Runs the truck shop scene. Six trucks stand at marker transforms, the camera glides to the
 * selected one, and the UI shows its name, price and three stat sliders. The selection index c is
 * loaded from the saved player record and moved with wraparound by the arrow buttons. It is
 * checked against the owned-trucks array to show either Play or Buy. Buying re-reads the saved
 * money, deducts the price, marks the truck owned and saves both records. Play saves the choice
 * and loads the main level.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CarShopSceneScript : MonoBehaviour {

    public Transform cameraTransform;

    public GameObject btnPlay;
    public GameObject btnBuy;
    public Text playerMoneyText;
    public Text truckNameText;
    public Text truckPriceText;

    public GameObject panelBuy;
    public GameObject panelC;

    public GameObject clickSound;

    [HideInInspector]
    public List<Transform> cameraPos;
    /// <summary>
    /// Saved player record: index 0 is money, index 1 is passed through unchanged, and index 2 is
    /// the selected truck.
    /// </summary>
    [HideInInspector]
    public int[] player;
    /// <summary>
    /// One entry per truck; the value 1 means the truck is owned.
    /// </summary>
    [HideInInspector]
    public int[] pTrucks;
    [HideInInspector]
    public List<Slider> truckDetails;

    private int c;
    private int playerMoney = 1000;
    private int pContinue;

    /// <summary>
    /// Per-truck shop data. The three detail values (0 to 10) drive the stat sliders, and
    /// truckNameCn is shown when settings entry 0 is 3.
    /// </summary>
    [System.Serializable]
    public struct MyStruct
    {
        public string truckName;
        public string truckNameCn;
        public int truckPrice;
        [Range(0f, 10f)]
        public float truckDetail1;
        [Range(0f, 10f)]
        public float truckDetail2;
        [Range(0f, 10f)]
        public float truckDetail3;
    }

    public MyStruct[] trucks;

    public void Awake()
    {
        pContinue = GameSaver.LoadContinue();

        // When LoadAllTrucks returns 1, every truck is saved as owned.
        if (GameSaver.LoadAllTrucks() == 1)
        {
            GameSaver.SavePTrucks(1, 1, 1, 1, 1, 1);
        }
    }

    public void OnEnable()
    {
        Instantiate(clickSound);
        // Starts this scene's own music only when no object named music exists, at a volume of 0.1
        // times settings entry 2.
        if (!GameObject.Find("music"))
        {
            GameObject.Find("music1").GetComponent<AudioSource>().volume = 0.1f * GameSaver.LoadSettings()[2];
            GameObject.Find("music1").GetComponent<AudioSource>().Play();
        }

        // Both lists are indexed by truck number, so marker pN must stand at truck N, and sliders
        // 0 to 2 match detail values 1 to 3.
        for (int i = 0; i < 6; i++)
        {
            cameraPos.Add(GameObject.Find("p" + i.ToString()).transform);
        }

        for (int i = 0; i < 3; i++)
        {
            truckDetails.Add(GameObject.Find("Slider" + i.ToString()).GetComponent<Slider>());
        }
    }

    void Start()
    {
        player = GameSaver.LoadPlayer();
        c = player[2];
        SetTruckDetails(c);
        playerMoney = player[0];
        pTrucks = GameSaver.LoadPTrucks();
        playerMoneyText.text = GameSaver.LoadPlayer()[0].ToString();
        CheckCar();
    }

    /// <summary>
    /// Reloads the saved state and refreshes money, ownership and labels.
    /// </summary>
    public void PlayerMoneyFix()
    {
        Awake();
        Start();
    }

    public void Update()
    {
        // Each frame moves the camera 5 × deltaTime of the remaining way toward the selected
        // marker, so it eases in rather than jumping.
        cameraTransform.position = Vector3.Slerp(cameraTransform.position, cameraPos[c].position, Time.deltaTime * 5f);
    }

    public void ButtonRight()
    {
        ClickSound.Click();
        // Wraps after the last truck: Right from 5 gives 0, and Left from 0 gives 5.
        if (c < 5)
            c++;
        else
            c = 0;

        SetTruckDetails(c);
        CheckCar();

    }

    public void ButtonLeft()
    {
        ClickSound.Click();
        if (c > 0)
            c--;
        else
            c = 5;

        SetTruckDetails(c);
        CheckCar();
    }

    public void ButtonBuy()
    {
        // Money is re-read from the save before the price check.
        player = GameSaver.LoadPlayer();
        playerMoney = player[0];

        ClickSound.Click();
        
        
        // Example: with 1000 money and a price of 800, 200 is saved with truck c owned and
        // selected, and Start then refreshes the UI from the save.
        if (playerMoney >= trucks[c].truckPrice)
        {
            playerMoney -= trucks[c].truckPrice;
            pTrucks[c] = 1;
            GameSaver.SavePlayer(playerMoney, player[1], c);
            GameSaver.SavePTrucks(pTrucks[0], pTrucks[1], pTrucks[2], pTrucks[3], pTrucks[4], pTrucks[5]);
            Start();
            panelBuy.SetActive(true);
        }

        else
        {
            panelC.SetActive(true);
        }
    }

    public void ButtonPlay()
    {
        ClickSound.Click();
        // Play is visible only for owned trucks (see CheckCar), so the saved selection is an owned
        // truck.
        GameSaver.SavePlayer(playerMoney, player[1], c);
        GameSaver.SaveContinue(pContinue);
        // The music object is destroyed 0.75 seconds later, so it keeps playing while the level
        // starts loading.
        if (GameObject.Find("music")) Destroy(GameObject.Find("music"), 0.75f);
        LevelLoader.LoadLevel("MainLevel");
    }

    public void ButtonStore()
    {
        ClickSound.Click();
        panelBuy.SetActive(false);
        panelC.SetActive(false);
    }

    public void ButtonClose()
    {
        ClickSound.Click();
        panelBuy.SetActive(false);
        panelC.SetActive(false);
    }

    public void CheckCar()
    {
        if (pTrucks[c] == 1)
        {
            btnPlay.SetActive(true);
            btnBuy.SetActive(false);
        }
        else
        {
            btnPlay.SetActive(false);
            btnBuy.SetActive(true);
        }
    }

    public void SetTruckDetails(int a)
    {

        if (GameSaver.LoadSettings()[0] == 3)
            truckNameText.text = trucks[a].truckNameCn;
        else
        truckNameText.text = trucks[a].truckName;

        truckPriceText.text = "t$ " + trucks[a].truckPrice.ToString();
        truckDetails[0].value = trucks[a].truckDetail1;
        truckDetails[1].value = trucks[a].truckDetail2;
        truckDetails[2].value = trucks[a].truckDetail3;
    }

}
