/*
 * Drives a drone tethered to the player ship. Each frame, four lines run from their own positions
 * to the ship, and physics pulls the drone toward the ship while spinning it. When the player's
 * hitpoints reach zero, the lines hide and the drone drifts upward. Both return once hitpoints are
 * positive again.
 */
using UnityEngine;

public class Assistants : MonoBehaviour {

	private Transform myPlayer;
	private Transform myTransform;
	private Rigidbody myRigidbody;
	
	public GameObject ball1;
	public GameObject ball2;
	public GameObject ball3;
	public GameObject ball4;
	private Player playerScript;
	private bool isActive;
	public LineRenderer lr1;
	public LineRenderer lr2;
	public LineRenderer lr3;
	public LineRenderer lr4;
	private Transform lr1transform;
	private Transform lr2transform;
	private Transform lr3transform;
	private Transform lr4transform;
	
	public DamageTrigger DamageTrigger1;
	public DamageTrigger DamageTrigger2;
	public DamageTrigger DamageTrigger3;
	public DamageTrigger DamageTrigger4;
	
	void Start () {
		// Only the first trigger's damage is set: 2.5 plus 0.9 per BlastFuser point, so 2 points
		// give 4.3.
		DamageTrigger1.damage = 2.5f + PlayerSetup.BlastFuser * 0.9f;
		lr1transform = lr1.transform;
		lr2transform = lr2.transform;
		lr3transform = lr3.transform;
		lr4transform = lr4.transform;
		myTransform = transform;
		myRigidbody = rigidbody;
		
		// Update and FixedUpdate rely on this lookup having found the ship.
		if(GameObject.Find("!PlayerShip")){
			myPlayer = GameObject.Find("!PlayerShip").transform;
			playerScript = myPlayer.GetComponent<Player>();
		}
	}
	
	void Update () {
		lr1.SetPosition(0, lr1transform.position);
		lr1.SetPosition(1, myPlayer.position);
		lr2.SetPosition(0, lr2transform.position);
		lr2.SetPosition(1, myPlayer.position);
		lr3.SetPosition(0, lr3transform.position);
		lr3.SetPosition(1, myPlayer.position);
		lr4.SetPosition(0, lr4transform.position);
		lr4.SetPosition(1, myPlayer.position);
		if(playerScript.hitpoints <= 0){
			lr1.enabled = false;
			lr2.enabled = false;
			lr3.enabled = false;
			lr4.enabled = false;
		}else{
			// Checking only lr1 is enough because all four lines are always toggled together.
			if(lr1.enabled == false){
				lr1.enabled = true;
				lr2.enabled = true;
				lr3.enabled = true;
				lr4.enabled = true;
			}
		}
	}
	
	void FixedUpdate () {
		if(playerScript.hitpoints <= 0){
			myRigidbody.AddForce(0, 5, 0);
		}else{
			// The pull grows with distance. A ship 3 units to the right and 1 below gives a force
			// of (3, -1, 0).
			myRigidbody.AddForce(myPlayer.position.x - myTransform.position.x,myPlayer.position.y - myTransform.position.y,0);
			myRigidbody.AddRelativeTorque(0,0,50);
		}
	}
	
/// <summary>
/// Despawning hides only balls 2 to 4. ball1 and the lines are left as they are.
/// </summary>
void OnDespawned()
	{
		ball2.SetActive(false);
		ball3.SetActive(false);
		ball4.SetActive(false);
	}
}
