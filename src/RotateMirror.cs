/*
 * Each frame copies the rotation of the object named "!PlayerShip" onto this object; that object
 * is looked up once in Start.
 */
using UnityEngine;

public class RotateMirror : MonoBehaviour
{

	private Transform myTransform;
	private Transform player;
	// Use this for initialization
	void Start ()
	{
		myTransform = transform;
		if(GameObject.Find("!PlayerShip")!=null)
		{
			player = GameObject.Find("!PlayerShip").transform;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(player!=null)
		{
			myTransform.rotation = player.rotation;
		}
	}
}
