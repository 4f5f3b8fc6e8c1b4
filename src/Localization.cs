/*
 * Sets the attached Text to one of four strings by language index. It then destroys the component,
 * so this runs only on its first enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class Localization : MonoBehaviour {

	public string eng, rus, deu, cn;
	public static int cLanguage=-1;

	public void OnEnable(){
		// -1 means the language has not been read yet. If the saved setting is also -1, no text is
		// set.
		if (cLanguage == -1) {
			cLanguage = GameSaver.LoadSettings()[0];
		}
			if (cLanguage == 0) {
				gameObject.GetComponent<Text> ().text = eng;
			}
			if (cLanguage == 1) {
				gameObject.GetComponent<Text> ().text = rus;
			}
			if (cLanguage == 2) {
				gameObject.GetComponent<Text> ().text = deu;
			}
			if (cLanguage == 3) {
				gameObject.GetComponent<Text> ().text = cn;
			}
		Destroy (this);
	}

}
