using UnityEngine;

public class TireRotation : MonoBehaviour {

	public WheelCollider Wheel;
	public bool OnWayPoint;
	public float SpeedOfTireRot = 150f;

	// Use this for initialization
	void Start () {
	
	}

	public void StopWayPoint(){
		OnWayPoint = false;
	}

	// Update is called once per frame
	void Update () {
		if(OnWayPoint){
			// SpeedOfTireRot is in revolutions per minute: 150 / 60 * 360 = 900 degrees per
			// second.
			transform.Rotate((SpeedOfTireRot / 60 * 360) * Time.deltaTime,0,0);
		}else{
			// Off the path, the mesh follows the WheelCollider's rpm instead.
			transform.Rotate((Wheel.rpm / 60) *360 * Time.deltaTime,0,0);
			
		}
	}
}
