/*
 * Once the main position passes this object on x, it blocks boosting, shows the boss bar and
 * restores boosting after boostEnableWaitTime. While the main position is past the object,
 * FixedUpdate lowers the MainPosition's defaultSpeed by 0.02 per physics step until it reaches
 * reduceSpeedTo.
 */
using UnityEngine;
using System.Collections;

public class BossPrep : MonoBehaviour {
	private GameObject playerShip;
	private Player myPlayer;
	private Transform myTransform;
	public MainPosition thisMainPosition;
	private bool dropSpeed;
	private bool setBoost = true;
	public GameObject bossBar;
	public float boostEnableWaitTime;
	public float reduceSpeedTo = 1;
	private bool dropSpeedFixed;
	
	void Start () {
		myTransform = transform;
		playerShip = GameObject.FindGameObjectWithTag("Player");
		myPlayer = playerShip.GetComponent<Player>();
	}
	
	void FixedUpdate () {
		if(dropSpeedFixed){
			thisMainPosition.defaultSpeed -= 0.02f;	
		}
	}
	
	void Update () {
		// Resetting both flags every frame stops the slowdown as soon as the condition fails.
		dropSpeedFixed = false;
		dropSpeed = false;
		if(MainPosition.myTransform.position.x > myTransform.position.x){
			dropSpeed = true;	
			if(setBoost == true){
				setBoost = false;
				myPlayer.canBoost = false;
				bossBar.SetActive(true);
				StartCoroutine(waitToEnableBoost());
			}
		}else{
			// Falling back behind the object rearms setBoost, so passing it again repeats the
			// boost block.
			setBoost = true;	
		}
		if(dropSpeed){
			// The check runs here while the decrement runs in FixedUpdate. A speed of 1.01 with a
			// target of 1 still takes one more step, to 0.99.
			if(thisMainPosition.defaultSpeed > reduceSpeedTo){
				dropSpeedFixed = true;	
			}else{
				dropSpeed = false;
			}
		}
	}
	System.Collections.IEnumerator waitToEnableBoost(){
		yield return new WaitForSeconds(boostEnableWaitTime);
		myPlayer.canBoost = true;
	}
}
