using UnityEngine;

public class Laser : MonoBehaviour
{
	public float timelive;
	
	public float timeout = 0.1f;
	
	void Start ()
	{			
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		timelive += Time.deltaTime;
		
		if(timelive >= timeout)	
			Destroy(transform.gameObject);
	}
}
