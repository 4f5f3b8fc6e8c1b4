using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LevelLoader : MonoBehaviour {

	public GameObject loadingPanel;
	public Slider LoadingBar;
	string s;

	private static LevelLoader levelLoader;

	public void OnEnable(){

		levelLoader = this;

	}

	public static void LoadLevel (string levelName) {

		levelLoader.s = levelName;

		levelLoader.StartCoroutine ("LevelCoroutine");

	}

	//Synhronous

	void LevelLoad (){

		loadingPanel.SetActive (true);
		LoadingBar.gameObject.SetActive (false);

		Application.LoadLevel (s);
	}

	//Asynhronous 

	IEnumerator LevelCoroutine (){

		loadingPanel.SetActive(true);

		AsyncOperation async = Application.LoadLevelAsync(s);

		while (!async.isDone) {
			LoadingBar.value = async.progress/0.9f;
			yield return null;
		}
	}

}
