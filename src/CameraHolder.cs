/*
 * Moves the camera's rigidbody with forces instead of setting its position, so it trails the
 * tagged "Screen Follow" body smoothly. Update works out a vertical force and a target depth from
 * the player and the followed body. FixedUpdate then applies those forces along with a steady
 * rightward push. Start must run before either of them, because it caches the player, both
 * rigidbodies, and sets the static newSpeed to 1.2.
 */
using UnityEngine;

public class CameraHolder : MonoBehaviour {
	
	public Transform MainObject;
	public static float newSpeed;
	
	private Rigidbody myRigidbody;
	private Rigidbody MainObjectRigidbody;
	
	private float ySpeed;
	private float zSpeed;
	private float CameraZ;
	
	private float ramp;
	private bool rampingUp;
	private bool rampingDown;
	private GameObject playerShip;
	private Player myPlayer;
	
	void Start(){
		
		playerShip = GameObject.FindGameObjectWithTag("Player");
		myPlayer = playerShip.GetComponent<Player>();
		newSpeed = 1.2f;
		
		myRigidbody = rigidbody;
		MainObject = GameObject.FindGameObjectWithTag("Screen Follow").transform;
		MainObjectRigidbody = MainObject.rigidbody;
	}
	
	public void ResetCamera(){
		myRigidbody.position = new Vector3(0,0,0);
		myRigidbody.velocity = new Vector3(0,0,0);
	}
	
	void FixedUpdate(){
		
		// A constant forward push scaled by the static newSpeed: at 1.2 it is 1.2 × 21.5 / 9 ≈
		// 2.87 each physics step.
		myRigidbody.AddForce(Vector3.right * newSpeed * (21.5f/9)); 
		myRigidbody.AddForce(Vector3.up * ySpeed);
		myRigidbody.AddForce(Vector3.back * zSpeed);
	}
	
	void Update(){
		
		if(myPlayer.hitpoints > 0){
			// velocityGap is zero when the followed body's x velocity equals the constant, so the
			// pull toward the player's height grows with the square of that velocity gap; the
			// second term pulls the camera back toward y 0.
			float velocityGap = (MainObjectRigidbody.velocity.x - 11.30274f) * (-0.1017454f);
			ySpeed = (myPlayer.myTransform.position.y * velocityGap * velocityGap) + (-myRigidbody.position.y) * 8.5f;
		}else{
			ySpeed = 0;
		}
		// Below the threshold the target depth moves back as the camera's own x velocity rises;
		// for example, velocity 5 gives (5 - 1.474286) × 0.31 × -1 ≈ -1.09.
		if(MainPosition.myRigidbody.velocity.x <= 11.30284f){
			CameraZ = ((myRigidbody.velocity.x - 1.474286f)*.31f)*-1;
		}else{
			CameraZ = -3.0468516f;
		}
		
		// ramp restarts from 0 each time the camera crosses to behind, or in front of, the
		// target depth.
		if(myRigidbody.position.z < CameraZ && !rampingUp){
			ramp = 0;
			rampingUp = true;
			rampingDown = false;
		}
		if(myRigidbody.position.z > CameraZ && !rampingDown){
			ramp = 0;
			rampingDown = true;
			rampingUp = false;
		}
		// ramp keeps growing with time and with the distance to the target, so the correcting
		// force strengthens the longer the camera stays off-target; a positive offset yields a
		// backward force toward CameraZ.
		ramp += Mathf.Abs(Time.deltaTime*((myRigidbody.position.z-CameraZ)*0.03f));
		zSpeed = ((myRigidbody.position.z - CameraZ)*5)*ramp;
	}
}
