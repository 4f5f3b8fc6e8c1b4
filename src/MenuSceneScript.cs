/*
 * Drives the main menu and settings screen. On enable it loads the saved settings into fields,
 * applies music volume and language, and picks the buttons by whether a continuable game exists.
 * The settings buttons edit only these fields and refresh the labels through SetSettings.
 * ButtonSaveSettings writes the fields and reloads the menu scene, while ButtonBack discards edits
 * by reloading the saved values.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuSceneScript : MonoBehaviour {

	public GameObject buttonNewGame;
	public GameObject buttonNewGameOnly;
	public GameObject buttonContinue;
	public GameObject buttonX;

	public Text languageText;

	public GameObject controlButtonsText;
	public GameObject controlButtonsAcceleometerText;
	public GameObject controlButtonsWheelText;
	public Text musicText;

	public GameObject mainPanel;
	public GameObject settingsPanel;

	/// <summary>
	/// Working copies of the settings, unsaved until ButtonSaveSettings.
	/// </summary>
	int cLanguage, cControls, cMusic;

	public GameObject clickSound;


	void OnEnable () {

		Instantiate (clickSound);

		LoadSettings (GameSaver.LoadSettings());

		if (Application.platform != RuntimePlatform.Android) {
			buttonX.SetActive(false);
		}

		// With no continuable save, only the new-game-only button is left. Otherwise the new-game
		// and continue buttons are shown.
		if (GameSaver.LoadContinue () == 0) {
			buttonNewGame.SetActive (false);
			buttonContinue.SetActive (false);
		} else {
			buttonNewGameOnly.SetActive(false);
		}

	}

	public void ButtonNewGame(){
		ClickSound.Click();

		GameSaver.SaveNewGame ();

		// Keeps the object named music alive across the scene change.
		DontDestroyOnLoad (GameObject.Find ("music"));

		LevelLoader.LoadLevel ("CarShopScene");

	}

	public void ButtonContinue(){
		ClickSound.Click ();
		LevelLoader.LoadLevel ("MainLevel");
	}

	public void ButtonSettings(){
		ClickSound.Click ();
		mainPanel.SetActive (false);
		settingsPanel.SetActive (true);
		LoadSettings (GameSaver.LoadSettings());
		SetSettings ();

	}

	public void ButtonX(){
		Application.Quit ();
	}

	/// <summary>
	/// Expects the GameSaver.LoadSettings order: language, controls, music. Volume is 0.1 per step,
	/// so step 7 gives 0.7. It also needs an object named music in the scene.
	/// </summary>
	public void LoadSettings(int[] a){
		cLanguage = a[0];
		cControls = a[1];
		cMusic = a[2];
		GameObject.Find ("music").GetComponent<AudioSource> ().volume = 0.1f * cMusic;
		Localization.cLanguage = cLanguage;
	}

	public void SetSettings(){

		// A language outside 0 to 3, such as the unset -1, leaves the label unchanged.
		if(cLanguage==0)
			languageText.text = "english";
		if (cLanguage == 1) {
			languageText.text = "русский";
		}
		if (cLanguage == 2) {
			languageText.text = "deutsch";
		}
		if (cLanguage == 3) {
			languageText.text = "中文";
		}

		if (cControls == 0) {
			controlButtonsText.SetActive(true);
			controlButtonsAcceleometerText.SetActive (false);
			controlButtonsWheelText.SetActive (false);
		}
		if (cControls == 1) {
			controlButtonsText.SetActive(false);
			controlButtonsAcceleometerText.SetActive (true);
			controlButtonsWheelText.SetActive (false);
		}
		if (cControls == 2) {
			controlButtonsText.SetActive(false);
			controlButtonsAcceleometerText.SetActive (false);
			controlButtonsWheelText.SetActive (true);
		}

		musicText.text = cMusic.ToString ();
	   
	}

	/// <summary>
	/// Wraps around: 3 plus 1 becomes 0, and 0 minus 1 becomes 3.
	/// </summary>
	public void ButtonLanguage(int a){
		ClickSound.Click ();

		cLanguage += a;

		if (cLanguage > 3)
			cLanguage = 0;
		if (cLanguage < 0)
			cLanguage = 3;

		SetSettings ();
	}

	public void ButtonControls(int a){
		ClickSound.Click ();

		cControls += a;

		if (cControls > 2)
			cControls = 0;
		if (cControls < 0)
			cControls = 2;

		SetSettings ();
	}

	/// <summary>
	/// Clamped to 0 through 10 rather than wrapped.
	/// </summary>
	public void ButtonMusic(int a){
		ClickSound.Click ();

		cMusic += a;

		if (cMusic > 10)
			cMusic = 10;
		if (cMusic < 0)
			cMusic = 0;

		SetSettings ();
	}

	public void ButtonSaveSettings(){
		ClickSound.Click ();

		GameSaver.SaveSettings (cLanguage, cControls, cMusic);
		GameObject.Find ("music").GetComponent<AudioSource> ().volume = 0.1f * cMusic;
	    Localization.cLanguage = cLanguage;	

		// Reloading the scene recreates its Localization components, and they read the static
		// language just set.
		LevelLoader.LoadLevel ("MenuScene");

	}

	public void ButtonBack(){
		ClickSound.Click ();
		LoadSettings (GameSaver.LoadSettings());
		settingsPanel.SetActive(false);
		mainPanel.SetActive (true);
	}

	public void BtnF() {

		ClickSound.Click ();

		Application.OpenURL ("http://m.facebook.com/sharer.php?u=http://www.sample-studio.example/big-truck-hero/");

	}

	public void BtnT() {

		ClickSound.Click ();

		Application.OpenURL("http://twitter.com/intent/tweet?text=http://www.sample-studio.example/big-truck-hero/");

	}

	public void BtnV() {

		ClickSound.Click ();

		Application.OpenURL ("http://vk.com/share.php?url=http://www.sample-studio.example/big-truck-hero/");

	}

	public void BtnMoreGames() {

		ClickSound.Click ();
		
		if (Application.platform == RuntimePlatform.Android) {
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
		} else {
			Application.OpenURL("https://itunes.apple.com/us/artist/sample-developer/id000000000");
		}
		
	}

}
