/*
 * End marker for vehicles. Contact from an object tagged checkTag, by trigger or by collision,
 * calls that object's VehicleScript.Stop with 1 when this marker is tagged TrainMidStopTag and 2
 * otherwise.
 */
using UnityEngine;

public class TrainEndScript : MonoBehaviour {

	public string checkTag;
	
	// Use this for initialization
	void Start () {
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.CompareTag(checkTag)){ 
			int des = 2;
			if(transform.tag == "TrainMidStopTag"){
				des = 1;
			}
			other.gameObject.GetComponent<VehicleScript>().Stop(des);
		}
	}
	
	void OnCollisionEnter(Collision other){
		if(other.gameObject.CompareTag(checkTag)){ 
			int des = 2;
			if(transform.tag == "TrainMidStopTag"){
				des = 1;
			}
			other.gameObject.GetComponent<VehicleScript>().Stop(des);
		}
	}
}
