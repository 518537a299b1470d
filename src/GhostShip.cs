/*
 * Replays a recorded run by pulling a rigidbody toward stored coordinates on every second physics
 * step, until it passes the finish line. The static xPos and yPos arrays hold the positions, read
 * at index frameCounter/2. Start hides the ghost in tutorial levels or when no ghost is wanted,
 * and resets the counter and record flag. Update turns playIt off at the finish line, which stops
 * FixedUpdate from steering.
 */
using UnityEngine;


public class GhostShip : MonoBehaviour
{
	public static int[] xPos = new int[4500];
	public static int[] yPos = new int[4500];
	public static bool noConnection;
	public static int frameCounter = 0;
	private Transform player;
	private Transform myTransform;
	private Rigidbody myRigidbody;
	public static bool noRun = false;
	public static string ghostName;
	public static string ghostTime;
	public static bool record = true;
	
	private GameObject FinishLineObject;
	private float FinishLineXpos;
	public bool playIt;
	
	
	// Use this for initialization
	void Start ()
	{
		if (Application.loadedLevelName == "Tutorial" || Application.loadedLevelName == "Tutorial2")
		{
			gameObject.SetActive(false);
		}
		else
		{
			FinishLineObject = GameObject.Find("_FinishLine");
			FinishLineXpos = FinishLineObject.transform.position.x;
			
			
			// && binds tighter than ||, so option 4 always hides the ghost, and option 1 hides it
			// when the stored run for this location and level is null or empty.
			if (PlayerSetup.GhostOptionSelected == 4 || PlayerSetup.GhostRun[Map.LocationSelected,Map.LevelSelected] == null && PlayerSetup.GhostOptionSelected == 1 || 
			    PlayerSetup.GhostRun[Map.LocationSelected,Map.LevelSelected] == string.Empty && PlayerSetup.GhostOptionSelected == 1)
			{
				gameObject.SetActive(false);
			}
			
			frameCounter = 0;
			record = true;
			myTransform = transform;
			myRigidbody = rigidbody;
		}
	}
	

	
	void FixedUpdate ()
	{
		frameCounter++;
		
		// The first physics step puts the ghost at the origin at rest, so playback starts from a
		// known place.
		if (frameCounter == 1)
		{
			myTransform.position = new Vector3(0,0,0);
			myRigidbody.velocity = new Vector3(0,0,0);
		}
		
		
		if (!noConnection && playIt && frameCounter % 2 == 0)
		{
			// Stored values are tenths of a unit, so an entry of 25 targets x 2.5.
			float xTarget = xPos[frameCounter/2] * .1f;
			float yTarget = yPos[frameCounter/2] * .1f;

			// The force grows with distance from the target, like a spring: target 2.5 with the
			// ghost at 2.0 pushes 50 along x.
			myRigidbody.AddForce(new Vector3((xTarget - myRigidbody.position.x) * 100, (yTarget - myRigidbody.position.y) * 100, 0));
			
			// The change to the next stored y picks the tilt; the entries are integers, so any
			// nonzero change passes the 0.01 threshold.
			float Yvelocity = yPos[frameCounter/2] - yPos[frameCounter/2+1];
			Quaternion targetTilt;
			if (Yvelocity > 0.01f)
			{
				targetTilt = Quaternion.Euler(0, 90, 330);
			}
			else if (Yvelocity < -0.01f)
			{
				targetTilt = Quaternion.Euler(0, 90, 30);
			}
			else
			{
				targetTilt = Quaternion.Euler(0, 0, 0);
			}
			
			// Wraps the angle gap into -180..180 so the torque turns the short way: target 330 and
			// current 10 give 320, minus 360, so -40.
			if (targetTilt.eulerAngles.z - myTransform.rotation.eulerAngles.z > 180)
			{
				myRigidbody.AddTorque((targetTilt.eulerAngles.z - myTransform.rotation.eulerAngles.z - 360) * 1, 0, 0, ForceMode.VelocityChange);

			}			
				else if (targetTilt.eulerAngles.z - myTransform.rotation.eulerAngles.z < -180)
			{
				myRigidbody.AddTorque((targetTilt.eulerAngles.z - myTransform.rotation.eulerAngles.z + 360) * 1, 0, 0, ForceMode.VelocityChange);
			}
			else
			{
				myRigidbody.AddTorque((targetTilt.eulerAngles.z - myTransform.rotation.eulerAngles.z) * 1, 0, 0, ForceMode.VelocityChange);
			}
		}
	}
	

	
	void Update () 
	{
		// Playback stops at the finish line's x, but this test is ignored for the first 100
		// physics steps.
		if (myTransform.position.x >= FinishLineXpos && frameCounter > 100)
		{
			playIt = false;
		}
		else
		{
			playIt = true;
		}
	}
}
