/*
 * Loads scenes behind a loading panel through one static entry point. That entry point calls
 * through whichever instance was enabled most recently, so an enabled LevelLoader must exist
 * before LoadLevel is called.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LevelLoader : MonoBehaviour {

	public GameObject loadingPanel;
	public Slider LoadingBar;
	string levelName;

	private static LevelLoader levelLoader;

	public void OnEnable(){

		levelLoader = this;

	}

	public static void LoadLevel (string levelName) {

		levelLoader.levelName = levelName;

		levelLoader.StartCoroutine ("LevelCoroutine");

	}

	//Synchronous

	void LevelLoad (){

		loadingPanel.SetActive (true);
		LoadingBar.gameObject.SetActive (false);

		Application.LoadLevel (levelName);
	}

	//Asynchronous 

	IEnumerator LevelCoroutine (){

		loadingPanel.SetActive(true);

		AsyncOperation async = Application.LoadLevelAsync(levelName);

		while (!async.isDone) {
			// Async progress stops at 0.9 until the scene activates, so dividing by 0.9 fills the
			// bar. For example, 0.45 shows as half full.
			LoadingBar.value = async.progress/0.9f;
			yield return null;
		}
	}

}
