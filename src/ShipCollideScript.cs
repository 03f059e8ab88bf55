/*
 * Shows the level-fail dialogue when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class ShipCollideScript : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player") {
			Gameplay_Script_Handler.gsh.level_fail_dailoug ();
		}
	}
}
