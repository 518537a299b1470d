/*
 * Moves a scenery element ahead by MovementAmount ± randomVariation whenever a check every
 * waitBetweenChecks seconds finds it more than CrossLineAmount behind MainPosition. While the
 * shared restart flag is set, it snaps back to its starting x. Once MainPosition passes x = 3, any
 * element clears the flag.
 */
using UnityEngine;

public class RepeatElement : MonoBehaviour {
	private Transform myTransform;
	public float MovementAmount;
	public float randomVariation;
	public float CrossLineAmount;
	public float waitBetweenChecks = 2.0f;
	private float xpos;
	public static bool restart;
	void Start () {
		myTransform=transform;
		xpos=myTransform.position.x;
		InvokeRepeating("CheckLocation", 0, waitBetweenChecks);
	}
	void CheckLocation()
	{
		if(myTransform.position.x+CrossLineAmount<MainPosition.myTransform.position.x){
			myTransform.position=new Vector3(myTransform.position.x+MovementAmount+Random.Range(-randomVariation,randomVariation),myTransform.position.y,myTransform.position.z);
		}
	}
	void Update () {
		if(restart){
			myTransform.position=new Vector3(xpos,myTransform.position.y,myTransform.position.z);
		}
		if(MainPosition.myTransform.position.x>3f){
			restart=false;
		}
	}
}
