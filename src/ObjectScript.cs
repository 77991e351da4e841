using UnityEngine;
using System.Collections;

/// <summary>
/// A prop the goat can run into. The goat scores it by its name.
/// </summary>
public class ObjectScript : MonoBehaviour {

	void OnCollisionEnter(Collision other){
		if(other.gameObject.tag == "Player"){
			GoatController.SharedController().Hit(gameObject);
		}
	}
}
