using UnityEngine;
using UnityEngine.UI;

public class Localization : MonoBehaviour {

	public string eng, rus, deu, cn;
	public static int cgl=-1;

	public void OnEnable(){
		if (cgl == -1) {
			cgl = GameSaver.LoadSettings()[0];
		}
			if (cgl == 0) {
				gameObject.GetComponent<Text> ().text = eng;
			}
			if (cgl == 1) {
				gameObject.GetComponent<Text> ().text = rus;
			}
			if (cgl == 2) {
				gameObject.GetComponent<Text> ().text = deu;
			}
			if (cgl == 3) {
				gameObject.GetComponent<Text> ().text = cn;
			}
		Destroy (this);
	}

}
