/*
 * Drives a vehicle along its local x axis at 30 units per second by setting rigidbody velocity on
 * each physics step, starting startTime seconds after Start. End markers call Stop. A value of 1
 * halts the vehicle and restarts it after startTime, while 2 and a player hit (-1) hand it to free
 * physics and, five seconds later, replace it with a fresh GameController trainGroup.
 * canCheckForEnd makes Stop ignore calls for one second after each start or stop, so a marker
 * still touching the vehicle cannot stop it again.
 */
using UnityEngine;
using System.Collections;

public class VehicleScript : MonoBehaviour {

	public int startTime;
	private bool shouldStop = true;
	private bool canCheckForHit = true;
	private bool isBeingHit; 
	private int destination; 
	private Vector3 startPos; 
	private Vector3 startRotation;
	private bool canCheckForEnd;
	private bool createNewOne;
	
	// Use this for initialization
	void Start () {
		createNewOne = false;
		canCheckForEnd = true;
		destination = 1;
		startPos = transform.position;
		startRotation = transform.eulerAngles;
		StartCoroutine(MoveTrain(startTime));
		
	}
	
	void FixedUpdate () {
		if(!shouldStop){
			// The destination field is set to 1 in Start, and Stop's parameter of the same name
			// does not change it, so this branch moves right. Odd values move right and even ones
			// move left.
			if(destination % 2 != 0){
				//move to right
				rigidbody.velocity = transform.TransformDirection(Vector3.right) * 30.0f;
			}else{
				//move to left
				rigidbody.velocity = transform.TransformDirection(Vector3.left) * 30.0f;
			}
		}
	}
	
	IEnumerator MoveTrain(float delay){
		yield return new WaitForSeconds(delay);
		// A hit in the meantime sets isBeingHit, so a pending start is skipped and the vehicle
		// stays under free physics.
		if(!isBeingHit){
			collider.isTrigger = true;
			rigidbody.useGravity = false;
			rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
			shouldStop = false;
			if(gameObject.GetComponent<AudioSource>()){
				gameObject.GetComponent<AudioSource>().Play();
			}
			canCheckForEnd = false;
			StartCoroutine(ToggleCheckForEnd());
		}
	}

	public void Stop(int destination){
		if(!canCheckForEnd){
			return;
		}
		
		//end positions stop from left to right
		if(destination == 1){
			//train 
			isBeingHit = false;
			// This branch returns before the physics reset below, so the vehicle keeps its
			// trigger, no-gravity and frozen settings while it waits for MoveTrain.
			shouldStop = true;
			StartCoroutine(MoveTrain(startTime));
			canCheckForEnd = false;
			shouldStop = true;
			rigidbody.velocity = Vector3.zero;
			StartCoroutine(ToggleCheckForEnd());
			return;
		}else if(destination == 2 || destination == -1){
			//point at left main 2///hit
			StopCoroutine("MoveTrain");
			//remove old one
			StopCoroutine("Reset");
			StartCoroutine(Reset());
			isBeingHit = true;
			shouldStop = true;
		}
		// Reached for every destination except 1, including unknown values; those only get this
		// release to gravity and unconstrained motion.
		rigidbody.velocity = Vector3.zero;
		collider.isTrigger = false;
		rigidbody.useGravity = true;
		rigidbody.constraints = RigidbodyConstraints.None;
	}
	
	IEnumerator ToggleCheckForEnd(){
		yield return new WaitForSeconds(1.0f);
		canCheckForEnd = true;
	}
	
	//check for collision with goat player
	void OnCollisionEnter(Collision other){
		if(other.gameObject.CompareTag("Player") && canCheckForHit){
			canCheckForHit = false;
			GoatController.SharedController().Hit(gameObject);
			Stop(-1);
			if(animation){
				// Stop(-1) has just made the collider solid, and turning it back into a trigger
				// lets the player pass through. Stop(-1) itself is ignored within one second of a
				// start or stop.
				collider.isTrigger = true;
				animation.Stop();
			}else if(gameObject.GetComponent<Animator>()){
				collider.isTrigger = true;
				Destroy(gameObject.GetComponent<Animator>());
			}
			StartCoroutine(ToggleHit());
		}
	}
	
	void OnTriggerEnter(Collider other){	
		if(other.gameObject.CompareTag("Player") && canCheckForHit){
			canCheckForHit = false;
			GoatController.SharedController().Hit(gameObject);
			Stop(-1);
			if(animation){
				collider.isTrigger = true;
				animation.Stop();
			}else if(gameObject.GetComponent<Animator>()){
				collider.isTrigger = true;
				Destroy(gameObject.GetComponent<Animator>());
			}
			StartCoroutine(ToggleHit());
		}
	}
	
	IEnumerator Reset(){
		yield return new WaitForSeconds(5.0f);
		// createNewTrain is shared through GameController, so while one vehicle's spawn is pending
		// (0.1 s) other Reset calls skip instantiating. Those vehicles are not destroyed by this
		// path.
		if(!GameController.SharedController().createNewTrain){
			GameController.SharedController().createNewTrain = true;
			Instantiate(GameController.SharedController().trainGroup);
			StartCoroutine(ToggleNewTrain());
		}
	}
	
	IEnumerator ToggleNewTrain(){
		yield return new WaitForSeconds(0.1f);
		GameController.SharedController().createNewTrain = false;
		Destroy(gameObject);
	}
	
	IEnumerator ToggleHit(){
		yield return new WaitForSeconds(1.0f);
		canCheckForHit = true;
	}
	
}
