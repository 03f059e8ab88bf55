/*
 * Shows basestuff while an object tagged Player is inside this trigger and hides it again when
 * that object leaves.
 */
using UnityEngine;

public class basetriger : MonoBehaviour {


	public GameObject basestuff;
	
	void OnTriggerEnter(Collider other){

		if(other.gameObject.tag=="Player"){
			basestuff.SetActive(true);		
	
		}
	}
	void OnTriggerExit(Collider other){
		
		if(other.gameObject.tag=="Player"){
			basestuff.SetActive(false);		
			
		}
	}
}
