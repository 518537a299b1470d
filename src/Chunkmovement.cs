/*
 * Launches a chunk with random velocity and spin when it starts, and replays its first child's
 * animation whenever resetAnimation is raised, clearing the flag after playing.
 */
using UnityEngine;

public class Chunkmovement : MonoBehaviour {

	
	
	private Rigidbody myRigidbody;
	public bool resetAnimation;
	
	Transform ChildGameobject;
	
	// Use this for initialization
	void Start () 
	{
		ChildGameobject = transform.GetChild(0);
		
		myRigidbody = rigidbody;
		myRigidbody.velocity = new Vector3(-1 * Random.Range(-5, 5), Random.Range(-5,5),0);
		myRigidbody.angularVelocity = new Vector3(Random.Range(-20,20), Random.Range(-20, 20), Random.Range(-20,20));
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(resetAnimation == true)
		{
			ChildGameobject.animation.Play("Take 001");
			resetAnimation = false;
		}
	}
}
