/*
 * Moves and turns the Movable object from a joystick and from on-screen button handlers, which
 * share the same direction flags. Each physics step turns joystick axes beyond ±0.4 into those
 * flags, then moves the Movable transform directly. Forward, backward and turning work only while
 * the object is more than 30 units below upLimit. When no flag is set, the rigidbody becomes
 * kinematic and the forward ramp speed resets to its value captured in OnEnable.
 */
using UnityEngine;
using System.Collections;
using CnControls;

public class SubmarineController : MonoBehaviour {
	public float ForwardSpeed;
	public float BackWardSpeed;
	public float turnSpeed;
	public float UpSpeed;
	public float DownSpeed;
	public float forwardStart;
	public float upLimit = -2f;
	public Camera subMarineCamera;
	[HideInInspector]public bool isSubmarine;

	float startingForwardStart;

	public Rigidbody Submarine;
	public GameObject Movable;
	public SimpleJoystick Joystick;
	public bool forward, back, left, right, up, down , underWater;


		public void DownBtnPressed(){
		down = true;
		
	}
	public void DownBtnReleased(){
		down = false;
	}
	public void UpBtnPressed(){
		up = true;
	}
	public void UpBtnReleased(){
		up = false;
	}

	/// <summary>
	/// Lowers the field of view by 0.1 each frame for about half a second, so the total depends on
	/// frame rate: at 60 fps that is about 30 frames, roughly 3 degrees. DecreaseFieldOfView
	/// mirrors this upward.
	/// </summary>
	IEnumerator IncreaseFieldOfView(){

		float time = 0f;
		while(time < 0.5f){
			time += Time.deltaTime;
			subMarineCamera.fieldOfView -= 0.1f;
			yield return null;
		}
	}

	IEnumerator DecreaseFieldOfView(){
		float time = 0f;
		while(time < 0.5f){
			time += Time.deltaTime;
			subMarineCamera.fieldOfView += 0.1f;
			yield return null;
		}
	}

	/// <summary>
	/// FixedUpdate calls this every step while the stick is held, so the field-of-view change
	/// starts only on the transition from released to pressed.
	/// </summary>
	public void ForwardBtnPressed(){
		if(!forward){
			StartCoroutine(DecreaseFieldOfView());
		}
		forward = true;
	}
	/// <summary>
	/// Likewise, the field of view returns only when forward was actually set.
	/// </summary>
	public void ForwardBtnReleased(){
		if(forward){
			StartCoroutine(IncreaseFieldOfView());
		}
		forward = false;
	}
	public void BackWardBtnPressed(){
		back = true;
	}
	public void BackWardBtnReleased(){
		back = false;
	}
	public void LeftBtnPressed(){
		left = true;
	}
	public void LeftBtnReleased(){
		left = false;
	}
	public void RightBtnPressed(){
		right = true;
	}
	public void RightBtnReleased(){
		right = false;
	}
	
	void OnEnable(){
		// Keeps the inspector value of forwardStart so the ramp can restart from it after each
		// idle moment.
		startingForwardStart = forwardStart;
	}

	void FixedUpdate () {

		// The 0.4 dead zone ignores small stick drift, and pressing one side always clears the
		// opposite flag.
		if(Joystick.horizontalJoyStick_Movement >= 0.4f){
			RightBtnPressed();
			LeftBtnReleased();
		}else if(Joystick.horizontalJoyStick_Movement <= -0.4f){
			LeftBtnPressed();
			RightBtnReleased();
		}else{
			LeftBtnReleased();
			RightBtnReleased();
		}

		if(Joystick.VerticleJoyStick_Movement >= 0.4f){
			ForwardBtnPressed();
			BackWardBtnReleased();
		}else if(Joystick.VerticleJoyStick_Movement <= -0.4f){
			BackWardBtnPressed();
			ForwardBtnReleased();
		}else{
						BackWardBtnReleased();
			ForwardBtnReleased();
		}


		// With no input the Movable rigidbody is made kinematic, so physics does not push it while
		// idle.
		if(!up && !down && !right && !left && !forward && !back){
			Movable.GetComponent<Rigidbody>().isKinematic = true;
			forwardStart = startingForwardStart;
		}else{
			Movable.GetComponent<Rigidbody>().isKinematic = false;
		}


		MoveProcess();
		turnProcess();

		// With the default upLimit of -2, the object counts as under water only below y = -32.
		if(Movable.transform.position.y < upLimit-30){
			underWater = true;
		}else{
			underWater = false;
		}
	}

	public void MoveProcess(){


		if(up){
			// Rising happens only while below upLimit, so up stops working at that height. The
			// last step can pass it by up to one step's distance.
			if(Movable.transform.position.y < upLimit){
				Movable.transform.Translate(Vector3.up * UpSpeed  * Time.fixedDeltaTime);
			}

		}

		if(down){
			Movable.transform.Translate(Vector3.down * DownSpeed * Time.fixedDeltaTime);
		}

		if(forward && underWater){
			// While forwardStart is at or below ForwardSpeed, each step queues an IncreaseSpeed
			// coroutine instead of moving. Once the ramp passes ForwardSpeed, the object moves at
			// a steady ForwardSpeed per second.
			if(forwardStart <= ForwardSpeed){
				StartCoroutine(IncreaseSpeed());
			}else{
				Movable.transform.Translate(Vector3.forward * ForwardSpeed  * Time.fixedDeltaTime);
			}
		}

		if(back && underWater){
			Movable.transform.Translate(Vector3.back * BackWardSpeed  * Time.fixedDeltaTime );
		}

	}


	/// <summary>
	/// Yaws around local y at turnSpeed degrees per second, negative for left, and only under
	/// water.
	/// </summary>
	public void turnProcess(){
		if(left  && underWater){
			Movable.transform.Rotate(new Vector3(0,-(turnSpeed * Time.fixedDeltaTime),0));
		}

		if(right  && underWater){
			Movable.transform.Rotate(new Vector3(0,turnSpeed * Time.fixedDeltaTime,0));
		}
	}



	/// <summary>
	/// Moves once at forwardStart after 0.1 s, then adds 0.1 when isSubmarine is set or 0.02
	/// otherwise. Several of these can be pending at once; those still pending once forward is
	/// released do nothing.
	/// </summary>
	IEnumerator IncreaseSpeed(){
		yield return new WaitForSeconds(0.1f);
		if(!forward){
			yield break;
		}

			Movable.transform.Translate(Vector3.forward * forwardStart  * Time.fixedDeltaTime);
		if(isSubmarine){
			forwardStart += 0.1f;
		}else{
			forwardStart += 0.02f;
		}
	}
}
