/*
 * Lights the gun in step with the player's gunHeat: dark up to 1.5, then linear, so a heat of 1.65
 * gives intensity of about 1.
 */
using UnityEngine;

public class GunGlow : MonoBehaviour {
	
	private Light myLight;
	private GameObject playerShip;
	private Player myPlayer;	
	
	void Start () 
	{
		playerShip = GameObject.FindGameObjectWithTag("Player");
		myPlayer = playerShip.GetComponent<Player>();
		
		myLight = light;
		myLight.intensity = 0;
	}
	
	void Update () 
	{ 
		
		if (myPlayer.gunHeat > 1.5f)
		{
			myLight.intensity = (myPlayer.gunHeat - 1.5f) * 6.667f;
		}
		else
		{
			myLight.intensity = 0;
		}
	}
}
