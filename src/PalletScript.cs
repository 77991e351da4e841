using UnityEngine;
using System.Collections;

/// <summary>
/// A lifting pallet. While the goat stands on it, GoatController calls Elevate and lifts itself
/// by the same step, so the pallet stays under the goat until StopElevate.
/// </summary>
public class PalletScript : MonoBehaviour {

	public float elevateStep = 0.1f;

	bool isElevating;

	public void Elevate(){
		isElevating = true;
	}

	public void StopElevate(){
		isElevating = false;
	}

	void Update(){
		if(isElevating){
			transform.position = new Vector3(transform.position.x, transform.position.y + elevateStep, transform.position.z);
		}
	}
}
