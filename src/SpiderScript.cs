/*
 * Walks the object backward at 4 units per second until the player touches it. It then plays
 * "attack", reports the hit to GoatController, and after 3 seconds resumes walking with "walk".
 */
using UnityEngine;
using System.Collections;

public class SpiderScript : MonoBehaviour {

	private bool isHit;

	// Use this for initialization
	void Start () {
		isHit = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!isHit){
			transform.Translate(-transform.forward * Time.deltaTime * 4.0f);
		}

	}

	void OnCollisionEnter(Collision other){
		if(other.gameObject.tag == "Player"){
			isHit = true;
			animation.Stop();
			animation.Play("attack");
			StopAllCoroutines();
			StartCoroutine(ToggleHit());
			GoatController.SharedController().Hit(gameObject);
		}
	}

	IEnumerator ToggleHit(){
		yield return new WaitForSeconds(3.0f);
		isHit = false;
		animation.Play("walk");
	}
}
