using UnityEngine;

public class LaserGlow : MonoBehaviour
{
	private Transform myTransform;
	private Light myLight;
	// Use this for initialization
	void Start ()
	{
		light.enabled = true;
		light.intensity = 0;
		myTransform = transform;
		myLight = light;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(myTransform.parent.GetComponent<Brute>().isShooting)
		{
			if(myLight.intensity < 1.3f)
			{
				myLight.intensity+= Time.deltaTime * 5;
			}
		}
		else
		{
			if(myLight.intensity > 0)
			{
				myLight.intensity-= Time.deltaTime * 4;
			}
		}
		               
	}
}
