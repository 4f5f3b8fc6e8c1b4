/*
 * Waits until the main camera is within the spawn distance, then places one randomly chosen car
 * prefab a unit above this marker, heading for the parent circuit's waypoint whose index is taken
 * from this object's name. It then removes itself, so each marker spawns once.
 */
using UnityEngine;

public class CarSpawnerScript : MonoBehaviour {

	Transform myTransform;
	Transform cameraTransform;
	GameObject carAI;
	float carAISpawnDistance;
	bool activeAI = true;

	// Use this for initialization
	void Start () {
		carAISpawnDistance = MyGameManager.myGameManager.carAISpawnDistance;
		
		myTransform = transform;
		cameraTransform = Camera.main.transform;
		
		InvokeRepeating("CheckAI", 1f, 1f);
	}
	
	public void CheckAI(){
		
		if(Vector3.Distance(cameraTransform.position, myTransform.position) < carAISpawnDistance ){
			activeAI = true;}
		else{
			activeAI = false;}
		
		if(activeAI){
			
			// The name must hold an integer after its first nine characters, otherwise int.Parse
			// throws.
			int cWP = int.Parse(gameObject.name.Remove(0,9));
			
			// randomly choose one of the carAI gameobject types available
			carAI = MyGameManager.myGameManager.carAIPrefabs[Random.Range(0, MyGameManager.myGameManager.carAIPrefabs.Count)];

			carAI.GetComponent<CarAIScript>().cWP = cWP;
			carAI.GetComponent<CarAIScript>().wp = myTransform.parent.gameObject;
			Instantiate(carAI, myTransform.position + new Vector3(.0f, 1f, .0f), myTransform.rotation);
			Destroy(this);
		}	
	}
}
