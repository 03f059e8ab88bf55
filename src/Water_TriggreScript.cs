/*
 * Shows the level-fail dialogue when an object tagged Player or LevelFailTrigger enters this
 * trigger.
 */
using UnityEngine;

public class Water_TriggreScript : MonoBehaviour {


	public Gameplay_Script_Handler Gameplay_Script_handler;

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player" || other.gameObject.tag == "LevelFailTrigger"){
			Gameplay_Script_handler.level_fail_dailoug();
		}
	}
}
