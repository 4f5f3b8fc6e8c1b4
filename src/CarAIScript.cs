/*
 * Drives a car along a waypoint circuit: each frame it turns toward the current waypoint and moves
 * forward, and on reaching it picks the next index in the circuit's direction. A collision with
 * another car, the player or a trailer halts it for a while, and a repeating check levels its
 * roll.
 */
using UnityEngine;
using System.Collections;

public class CarAIScript : MonoBehaviour {

	Transform myTransform;
	Transform target;
	
	public GameObject wp;
	int wpCount;
	public int cWP;
	public float moveSpeed = 5f;
	public float rotationSpeed = 1.7f;
	public float maxDistance = 3f;
	public bool moveForwardAI = true;

	bool startStopAI;
	float z;
	
	void Awake(){
		myTransform = gameObject.transform;
		wpCount = wp.GetComponent<WaypointCircuit>().waypointList.items.Length;
		target = wp.GetComponent<WaypointCircuit>().waypointList.items[cWP];
		moveForwardAI = wp.GetComponent<WaypointCircuit>().moveForwardAI;
		moveSpeed = MyGameManager.myGameManager.carAISpeed;
		
		InvokeRepeating("FixRotation", 1f, 1f);
	}

	public void FixRotation(){
		
		z = myTransform.rotation.eulerAngles.z;
		
		// Levels the roll only when it is more than 5 degrees off in either direction, so an
		// eulerAngles.z of 358 counts as level.
		if(z > 5f && z < 355f){
			myTransform.rotation = Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, 0f);
		}
		
	}

	void Update(){
	
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed*Time.deltaTime);

		if(Vector3.Distance(target.position, myTransform.position) > maxDistance){
			if(!startStopAI){
				myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			}
		}
		
		else{
			
			if(moveForwardAI){
				// Wraps around: with 4 waypoints, index 3 goes to 0 going forward and 0 goes to 3
				// going backward.
				if(cWP +1 == wpCount){
					cWP = 0;}
				else{
					cWP += 1;}
			}
			else{
				if(cWP == 0){
					cWP = wpCount-1;}
				else{
					cWP -= 1;}
			}
			
			target = wp.GetComponent<WaypointCircuit>().waypointList.items[cWP];
		}
	}

	public void OnCollisionEnter(Collision collision){
		
		string tag = collision.gameObject.tag;
		if(tag == "CarAI" || tag == "Player" || tag == "Trailer"){
			if(!startStopAI){
				StartCoroutine("StopAI");
			}
		}
	}
	
	void OnDisable(){
		// Switching the car off ends StopAI, so the car is let go here.
		if(startStopAI){
			moveSpeed = MyGameManager.myGameManager.carAISpeed;
			startStopAI = false;
		}
	}

	IEnumerator StopAI(){
		startStopAI = true;
		float _moveSpeed = moveSpeed;
		moveSpeed = 0f;
		
		// Integer Random.Range excludes the upper bound, so the wait is 10 to 19 seconds.
		int t = Random.Range(10,20);
		yield return new WaitForSeconds(t);
		
		myTransform.rotation = Quaternion.Euler(0f, transform.rotation.eulerAngles.y, 0f);
		moveSpeed = _moveSpeed;
		startStopAI = false;
		yield break;
	}
}
