/*
 * Sets the map camera's size and the map player's scale once, then pins the camera to a fixed
 * position every frame.
 */
using UnityEngine;

public class MapCameraScript : MonoBehaviour {

	public void Start () {

		
		gameObject.GetComponent<Camera>().orthographicSize = 1035;

		GameObject.Find ("mapPlayer").transform.localScale = new Vector3 (150, 150, 150);

	}

	void Update () {

		gameObject.transform.position = new Vector3 (990, 50, 990);

	}

}
