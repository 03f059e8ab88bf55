using UnityEngine;

public class TrigerSheetCollider : MonoBehaviour {

	public GameObject LiveCharcter;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only a Player entry activates LiveCharcter, and leaving never deactivates it.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag=="Player"){
			LiveCharcter.SetActive(true);
	
		}
	}

}
