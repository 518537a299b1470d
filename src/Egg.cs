/*
 * Counts an egg down to hatching: every 0.3 s it loses one hit point, and damage taken through
 * TakeDamage shortens the wait. At zero it spawns a pop effect and a difficulty-based number of
 * baby worms, then returns to its pool or deactivates.
 */
using UnityEngine;
using PathologicalGames;

public class Egg : MonoBehaviour 
{
	public GameObject explosion;
	private Transform myTransform;
	private GameObject myGameObject;
	public GameObject babyWorm;
	public float hitPoints = 10;
	public bool despawn = true;

	void Start()
	{
		myTransform = transform;
		myGameObject = gameObject;
		InvokeRepeating("countdown", 0.0f, 0.3f);
	}

	void countdown()
	{
		if(myGameObject.activeSelf)
		{
			hitPoints -= 1;
			
			if(hitPoints <= 0)
			{
				// Restored before leaving, so a reused egg counts down from 10 again.
				hitPoints = 10;
				PoolManager.Pools["Egg Pop"].Spawn (explosion.transform, myTransform.position, Quaternion.identity);
				
				int spawnAmount = 10;
				// Difficulty 0 hatches 4 worms, 1 hatches 7, and any other value 10.
				if(PlayerSetup.difficulty == 0)
				{
					spawnAmount = 4;
				}
				else if(PlayerSetup.difficulty == 1)
				{
					spawnAmount = 7;
				}
				
				for(int i = 0; i < spawnAmount; i++)
				{
					Transform clone;
					clone = PoolManager.Pools["Baby Worm"].Spawn (babyWorm.transform, myTransform.position,
                                                             	  Quaternion.Euler(0,0,Random.Range(0,360)));
					clone.GetComponent<Seeker>().hitpoints = 5;
				}
				if(despawn)
				{
					rigidbody.velocity = new Vector3(0, 0, 0);
					PoolManager.Pools["Egg"].Despawn(gameObject.transform);				
				}
				else
				{
					myGameObject.SetActive(false);	
				}
			}
		}
	}
	public virtual void TakeDamage(float damage)
	{	
		hitPoints -= damage;	
	}
}
