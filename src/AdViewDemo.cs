/*
 * Parses JSON ad-payment results, logs them, and adds 100 to a counter on success; the object
 * persists across scene loads.
 */
using UnityEngine;
using com.brirevio.ad;
using LitJson;
using UnityEngine.UI;

public class AdViewDemo : MonoBehaviour, SuperADPayCallback
{
	private int num = 0;

	// Use this for initialization
	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
	}

	public void ADpayResult(string message)
    {
		Debug.Log ("payVedioResult");

		JsonData jsonData = JsonMapper.ToObject (message);
		
		bool result = (bool)jsonData ["result"];
		string failReason = string.Empty;
		// failReason is read only on failure, so success messages need not carry it.
		if (result == false) {
			failReason = (string)jsonData["failReason"];
		}

		Debug.Log (result + "  " + failReason);

		if (result) {
			Debug.Log ("unity Received callback");
			// Two successes take num from 0 to 200.
			num+=100;
		} else {
			Debug.Log ("purchase fail");
		}
		
	}
}
