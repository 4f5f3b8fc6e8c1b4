/*
 * Runs the in-game HUD and menu buttons. Static helpers let other scripts show or hide panels by
 * GameObject name, write the timer, speed, money and health texts, and pause play. Every static
 * member works through the instance set in Awake, so Awake must run before any static call. The
 * button handlers chain these helpers with the ad, save, mission and scene-loading calls. Money
 * changes flash a text through a coroutine whose display time is held in a static field.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class GameMenu : MonoBehaviour
{
	// Static Variables
	public static GameMenu instance;

	// Variables
	public List<GameObject> panels;

	public Text missionTimer;
	public Text carSpeed;
	public Text playerMoney;
	public Text missionHealth;
	public Text missionHealth1;

	public Text textAddMoney;
	public Text textDMoney;
	public Text textFMoney;

	public GameObject mapCanvas;

	public AudioClip addMoneySound;
	public AudioClip winSound;
	public AudioClip fSound;

	public GameObject clickSound;

	/// <summary>
	/// Seconds the money text stays visible. AddMoney sets it just before restarting the coroutine
	/// that reads it.
	/// </summary>
	private static float addMoneyT=1.0f;

	public void Awake ()
	{
		instance = this;
	}

	public void OnEnable ()
	{
		Instantiate (clickSound);
	}

	/// <summary>
	/// Only the first panel whose name matches is activated, and an unknown name does nothing. The
	/// two mission result panels also play their sound once through this object's AudioSource.
	/// </summary>
	public static void ShowPanel (string s)
	{
		foreach (GameObject g in instance.panels) {
			if (g.name == s) {

                if (s == "DoneMissionPanel")
                {
                    instance.GetComponent<AudioSource>().PlayOneShot(instance.winSound);

                }

                if (s == "FMissionPanel")
                {
                    instance.GetComponent<AudioSource>().PlayOneShot(instance.fSound);

                }

                g.SetActive (true);
				break;
			}
		}
	}

	public static void HidePanel (string s)
	{
		foreach (GameObject g in instance.panels) {
			if (g.name == s) {
				g.SetActive (false);
				break;
			}
		}
	}

	public void ButtonOk(){

		ClickSound.Click ();

		MissionScript.currentMission.TakeMission ();

		HidePanel ("MissionPanel");

	}

	public void ButtonC(){

		ClickSound.Click ();

		MissionScript.currentMission.NoTakeMission ();

		HidePanel ("MissionPanel");

	}

	/// <summary>
	/// Time is resumed before the panel is hidden. The reward stored in MissionScript is then
	/// credited through AddMoney, which also flashes the amount.
	/// </summary>
	public void ButtonDContinue(){

		ClickSound.Click ();

		PauseGame (false);

		MyAdmobScript.ShowAd ();

		HidePanel ("DoneMissionPanel");

		AddMoney(MissionScript.doneMissionMoney);

	
	}

	public void ButtonCSYes(){

		ClickSound.Click ();

		MyGameManager.SaveGame ();

		PauseGame (false);

		MyGameManager.SaveGame ();

		LevelLoader.LoadLevel ("CarShopScene");

	}

	public void ButtonCSNo(){

		PauseGame (false);

		HidePanel ("CarShopPanel");
		
	}

	/// <summary>
	/// Saves, hides the wheel and pauses. With a mission running it shows the mission panel and the
	/// sub-panel matching missionType 1, 2 or 3; with none running it shows the free-driving panel.
	/// Any other missionType leaves the type sub-panels as they were.
	/// </summary>
	public void ButtonPause(){

		ClickSound.Click ();

		MyGameManager.SaveGame ();

		FindObjectOfType<RCCMobileButtons>().HideWheel();

		MyAdmobScript.ShowBanner ();
	
		PauseGame (true);

		ShowPanel ("PausePanel");
		if (MyGameManager.isMissionStart) {
			HidePanel("PanelPFree");
			ShowPanel ("PanelPMission");
			if(MissionScript.currentMission.missionType==1){
				ShowPanel("PanelPMType1");
				HidePanel("PanelPMType2");
				HidePanel("PanelPMType3");
			}
			if(MissionScript.currentMission.missionType==2){
				ShowPanel("PanelPMType2");
				HidePanel("PanelPMType1");
				HidePanel("PanelPMType3");
			}
			if(MissionScript.currentMission.missionType==3){
				ShowPanel("PanelPMType3");
				HidePanel("PanelPMType1");
				HidePanel("PanelPMType2");
			}
		} else {
			ShowPanel ("PanelPFree");
			HidePanel("PanelPMission");
		}

	}

	public void ButtonPResume(){

		ClickSound.Click ();

		FindObjectOfType<RCCMobileButtons> ().ShowWheel ();

		PauseGame (false);

		MyAdmobScript.HideBanner ();

		HidePanel ("PausePanel");

	}

	/// <summary>
	/// Time stays paused here. ButtonFContinue on the failure panel is what resumes it.
	/// </summary>
	public void ButtonPCancel(){

		ClickSound.Click ();

		MissionScript.currentMission.CancelMission ();

		FindObjectOfType<RCCMobileButtons> ().ShowWheel ();

		MyAdmobScript.HideBanner ();

		HidePanel ("PausePanel");

		ShowPanel ("FMissionPanel");

	}

	public void ButtonFContinue(){

		ClickSound.Click ();

		PauseGame (false);

		MyAdmobScript.ShowAd ();

		HidePanel ("FMissionPanel");

	}

	/// <summary>
	/// Stops the truck and moves the object tagged Player to the manager's start point. It then
	/// reuses ButtonPResume to unpause and restore the wheel before saving.
	/// </summary>
	public void ButtonBase(){

		MyAdmobScript.ShowAd ();

		ClickSound.Click ();

		FindObjectOfType<CarScript> ().StopTruck ();

		GameObject.FindGameObjectWithTag ("Player").transform.position = MyGameManager.myGameManager.startPoint.position;

		GameObject.FindGameObjectWithTag ("Player").transform.rotation = MyGameManager.myGameManager.startPoint.rotation;

		ButtonPResume ();

		MyGameManager.SaveGame ();

	}

	public void ButtonMap(){

		ClickSound.Click ();

		// Hides this canvas by alpha instead of deactivating it, so ButtonMapX can restore it by
		// setting alpha back to 1.
		GetComponentInParent<CanvasGroup> ().alpha = 0;

		mapCanvas.SetActive (true);

		PauseGame (true);

	}

	public void ButtonMapX(){

		ClickSound.Click ();

		PauseGame (false);

		GetComponentInParent<CanvasGroup> ().alpha = 1;

		mapCanvas.SetActive (false);

	}

	public void ButtonMainMenu(){

		ClickSound.Click ();

		PauseGame (false);

		MyAdmobScript.HideBanner ();

		MyGameManager.SaveGame ();

		LevelLoader.LoadLevel ("MenuScene");


	}
	public void ButtonShop(){
		ClickSound.Click ();
		HidePanel ("GameOverPanel");
		ShowPanel ("ShopPanel");
	}

	// Pause In Game

	public static void PauseGame (bool a)
	{
		if (a) {
			Time.timeScale = 0.001f;

			AudioScript.MuteAudio(true);

		} else {

			AudioScript.MuteAudio(false);

			Time.timeScale = 1f;
		}
	}

	// Set gameplay texts

	public static void SetTimer (int a)
	{
		instance.missionTimer.text = a.ToString ();
	}

	public static void SetSpeed (int a)
	{
		// Shows a*1.5-1.5 truncated to int. For example, a = 100 shows 148, and a = 0 shows -1.
		instance.carSpeed.text = ((int)(a*1.5f-1.5f)).ToString ();
	}

	public static void SetMoney (int a)
	{
		instance.playerMoney.text = a.ToString ();
	}

	public static void SetMissionHealth (int a)
	{
		instance.missionHealth.text = a.ToString ();
        instance.missionHealth1.text = a.ToString();
    }

	public static void AddMoney (int a)
	{
		// Positive amounts show in green for two seconds. Zero or negative amounts show in red for
		// one second, with the marker inserted after the minus sign; zero has no minus sign, so it
		// shows as plain "0".
		if (a > 0) {
			instance.textAddMoney.text = "+$t" + a.ToString ();
			instance.textAddMoney.color = new Color32 (0, 255, 23, 255);
			addMoneyT = 2.0f;
		} else {
			instance.textAddMoney.text = a.ToString ().Replace("-","-$t");
			instance.textAddMoney.color = Color.red;
			addMoneyT = 1.0f;
		}


		// Stopping by name before starting restarts the timer. A second call within the display
		// time therefore resets it, and an earlier coroutine cannot hide the new text early.
		instance.StopCoroutine ("StartAddMoney");
		instance.StartCoroutine ("StartAddMoney");
	}

	/// <summary>
	/// Enables the money text and plays the sound, then hides the text after addMoneyT seconds.
	/// WaitForSeconds uses scaled time, so under PauseGame(true) the wait is stretched a
	/// thousandfold.
	/// </summary>
	IEnumerator StartAddMoney(){

		instance.textAddMoney.enabled = true;

		GetComponent<AudioSource>().PlayOneShot(addMoneySound);

		yield return new WaitForSeconds (addMoneyT);

		instance.textAddMoney.enabled = false;

	}

	/// <summary>
	/// Shows the mission-type panel for 1, 2 or 3 and hides the other two. Any other value changes
	/// nothing.
	/// </summary>
	public static void SetMType (int a)
	{
		if (a == 1) {
			ShowPanel ("PanelMType1");
			HidePanel ("PanelMType2");
			HidePanel ("PanelMType3");
		} 
		if (a == 2) {
			ShowPanel ("PanelMType2");
			HidePanel ("PanelMType1");
			HidePanel ("PanelMType3");
		}
		if (a == 3) {
			ShowPanel ("PanelMType3");
			HidePanel ("PanelMType1");
			HidePanel ("PanelMType2");
		}
	}

	public static void SetDMoney (int a)
	{
		instance.textDMoney.text = a.ToString();
	}

	public static void SetFMoney (int a)
	{
		instance.textFMoney.text = a.ToString();
	}

}
