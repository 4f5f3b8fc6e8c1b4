/*
 * On its first enable, wraps the marker in a new parent placed at its position and rotated 90
 * degrees about X. The marker is lifted within that parent, and the parent is scaled. The flag
 * keeps later enables from wrapping it again.
 */
using UnityEngine;

public class MapMarkerScript : MonoBehaviour {
	public enum MyEnum {Mission,Destination,CarShop};
	public MyEnum markerType;
	private bool fixedMap;
	public float x=50;
	void OnEnable () {
		if(!fixedMap){
			FixMap();
		}
	}
	
	void FixMap () {

		GameObject go = new GameObject ();

		go.transform.position = transform.position;
		go.transform.rotation = transform.rotation;
		go.transform.parent = gameObject.transform.parent;

		gameObject.transform.parent = go.transform;
		gameObject.transform.localPosition = new Vector3 (0, 18.5f, 0);
		go.transform.rotation = Quaternion.Euler (90, 0, 0);

		// Divides by the marker's own scale so the wrapper's scale compensates for it. For
		// example, x = 50 with a scale of 2 gives 25.
		x = x / gameObject.transform.localScale.x;

		go.transform.localScale = new Vector3 (x, x, x);

		fixedMap = true;

	}
}
