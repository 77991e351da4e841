/*
 * Removes a vehicle that enters this trigger and carries a hoMove. It stops and removes the
 * hoMove, makes the vehicle's collider solid and enables gravity so it drops, then destroys it one
 * second later.
 */
using UnityEngine;
using System.Collections;

public class VehicleEndScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.GetComponent<hoMove>()){
			other.gameObject.GetComponent<hoMove>().Stop();
			Destroy(other.gameObject.GetComponent<hoMove>());
			other.gameObject.collider.isTrigger = false;
			other.gameObject.rigidbody.useGravity = true;
			StartCoroutine(RemoveTruck(other.gameObject));
		}
	}

	IEnumerator RemoveTruck(GameObject obj){
		yield return new WaitForSeconds(1.0f);
		Destroy(obj);
	}

}
