using UnityEngine;

public class WeaponPowerup : MonoBehaviour
{
	public bool MissileUp = false;
	public GameObject gotitem;
	public AudioClip powerup;
	
	private int triggered;
	
	void Start () {
		if (Time.timeSinceLevelLoad < 0.1f)
		{
			GameStartup gameStartup = (GameObject.FindGameObjectWithTag("Startup")).GetComponent<GameStartup>();
			gameStartup.CacheSpawnables(gotitem,3);
		}
	}
	
	
	void OnTriggerEnter (Collider collision) {
		triggered += 1;
		// Only the first trigger grants the upgrade.
		if (triggered == 1)
		{
		string itemType;
		if(MissileUp)
		{
			itemType = "missile";
			//missile up
			if(!PlayerSetup.popedUpMissile)
			{
				PlayerSetup.popedUpMissile = true;
				UIController.popUpMissile = true;
			}
		}
		else
		{
			itemType = "bullet";
			//bullet up
			if(!PlayerSetup.popedUpBlaster)
			{
				PlayerSetup.popedUpBlaster = true;
				UIController.popUpBlaster = true;
			}
			
		}
			StatKeeper.addItem(itemType,"na");
			AudioSource.PlayClipAtPoint(powerup, transform.position);
			
			// Without a Player on the collider, no gun changes, effect or score happen, but the
			// pickup is still used up.
			Player player = collision.GetComponent<Player>();
		
			if(player != null)
			{
				if(MissileUp)
				{
					//increase the number of missiles
					if(player.GunMissileFront == 0)
					{
						player.GunMissileFront = 1;
						if(player.missileFront == 0)
							player.missileFront = 1;
					//the second gun is only added if the first one isnt there
					}
					else if(player.GunMissileBack == 0)
					{
						player.GunMissileBack = 1;
						if(player.missileBack == 0)
							player.missileBack = 1;
					}
					//Add more missiles to the front
					else if(player.GunMissileFront == 1)
					{
						player.GunMissileFront = 2;
						if(player.missileFront == 0)
							player.missileFront = 1;
					}
					//if the front is full then add to the back
					else if(player.GunMissileBack == 1)
					{
						player.GunMissileBack = 2;
						if(player.missileBack == 0)
							player.missileBack = 1;
					}
					// put it in the fire rate
					else{
						player.ShootRate = 1.3f;
					}
					
					PathologicalGames.PoolManager.Pools["Blue Got"].Spawn(
			                              gotitem.transform,
			                              transform.position,
			                              Quaternion.Euler(-90,0,0));
					GameStartup.AddScore(20);
					
				//now do the bullets
				}
				else
				{
					if(player.GunBulletFront == 0)
					{
						player.GunBulletFront = 1;
						if(player.bulletFront == 0)
							player.bulletFront = 1;
					//the second gun is only added if the first one isnt there
					}
					else if(player.GunBulletBack == 0)
					{
						player.GunBulletBack = 1;
						if(player.bulletBack == 0)
							player.bulletBack = 1;
					}
					//Add more bullets to the front
					else if(player.GunBulletFront == 1)
					{
						player.GunBulletFront = 2;
						if(player.bulletFront == 0)
							player.bulletFront = 1;
					}
					//if the front is full then add to the back
					else if(player.GunBulletBack == 1)
					{
						player.GunBulletBack = 2;
						if(player.bulletBack == 0)
							player.bulletBack = 1;
					}
					// put it in the fire rate
					else{
						player.ShootRate = 1.3f;
					}
					
					PathologicalGames.PoolManager.Pools["Yellow Got"].Spawn(
			                              gotitem.transform,
			                              transform.position,
			                              Quaternion.Euler(-90,0,0));
					GameStartup.AddScore(20);
				}
			}
				
			gameObject.SetActive(false);
		}
	}
}
