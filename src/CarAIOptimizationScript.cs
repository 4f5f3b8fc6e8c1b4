/*
 * Once a second, turns the parent car off while the main camera is farther away than the game
 * manager's spawn distance, and back on when it comes within it.
 */
using UnityEngine;

public class CarAIOptimizationScript : MonoBehaviour {

	Transform myTransform;
	Transform cameraTransform;
	GameObject carAI;
	float carAISpawnDistance;
	bool activeAI = true;

	void Start () {
		carAISpawnDistance = MyGameManager.myGameManager.carAISpawnDistance;
		myTransform = transform;
		cameraTransform = Camera.main.transform;
		carAI = transform.parent.gameObject;
		
		InvokeRepeating("CheckAI", 1f, 1f);
	}

	public void CheckAI(){
		bool stateAI;
		
		if( Vector3.Distance(cameraTransform.position, myTransform.position) > carAISpawnDistance ){
			stateAI = false;}
		else{
			stateAI = true;}
		
		if(stateAI != activeAI){
			
			activeAI = stateAI;
			
			if(activeAI){
				carAI.SetActive(true);
				myTransform.parent = carAI.transform;}
			else{
				// Detaching first keeps this object active, so its repeating check survives the
				// car being disabled.
				myTransform.parent = null;
				carAI.SetActive(false);}
		}
	}
}
