/*
 * Holds the global game state as statics: score and its multiplier, projectile and heat-wave
 * counters, money, and per-level totals. It sets shader LOD and physics solver effort from quality
 * and load. Pooled objects are pre-spawned through CacheSpawnables before this component's first
 * Update, with their colliders off. On the second Update those colliders are switched back on and
 * DespawnAll returns every instance to its pool. Each frame, Update decays the counters and moves
 * scoreMultiplier within 1 to 6 by speed and firing; AddScore turns points into score using that
 * multiplier and the difficulty.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class GameStartup : MonoBehaviour {
	
	public static int score = 0;
	public static float scoreMultiplier = 1;
	
	public static float bossHitpoints;
	float HeatWaveTimer = 0;
	
	/// <summary>
	/// Every instance made by CacheSpawnables is kept here so its colliders can be re-enabled on
	/// the second frame.
	/// </summary>
	List<Transform> spawnedObjects = new List<Transform>();
	/// <summary>
	/// Starts at 1; CacheSpawnables works only while it is still 1, which means before this
	/// component's first Update.
	/// </summary>
	int frameCount = 1;
	
	Transform SpawnPoolGameObject;
	
	DespawnAll myDespawnAll;
	
	public static int DespawnOccuring = 0;
	public static int TotalProjectiles = 0;
	public static int TotalHeatWaves = 0;
	
	public static int PlayerOneMoney = 20;
	public static int PlayerOneMoneyAtStartOfLevel;
	public static int PlayerTwoMoney;
	
	public static bool keepScore;
	
	public static int[] WorldScoreTotalLevel1 = new int[11];
	public static int[] WorldScoreTotalLevel2 = new int[11];
	public static int[] WorldScoreTotalLevel3 = new int[11];
	public static int[] WorldScoreTotalLevel4 = new int[11];
	public static int[] WorldScoreTotalLevel5 = new int[11];
	
	public static float[] WorldTimeTotalLevel1 = new float[11];
	public static float[] WorldTimeTotalLevel2 = new float[11];
	public static float[] WorldTimeTotalLevel3 = new float[11];
	public static float[] WorldTimeTotalLevel4 = new float[11];
	public static float[] WorldTimeTotalLevel5 = new float[11];
	
	public static int[] ScoreNeededLevel1Star2World = new int[11];
	public static int[] ScoreNeededLevel1Star3World = new int[11];
	public static int[] ScoreNeededLevel2Star2World = new int[11];
	public static int[] ScoreNeededLevel2Star3World = new int[11];
	public static int[] ScoreNeededLevel3Star2World = new int[11];
	public static int[] ScoreNeededLevel3Star3World = new int[11];
	public static int[] ScoreNeededLevel4Star2World = new int[11];
	public static int[] ScoreNeededLevel4Star3World = new int[11];
	public static int[] ScoreNeededLevel5Star2World = new int[11];
	public static int[] ScoreNeededLevel5Star3World = new int[11];
	
	public static bool[] Level1Visted = new bool[11];
	public static bool[] Level2Visted = new bool[11];
	public static bool[] Level3Visted = new bool[11];
	public static bool[] Level4Visted = new bool[11];
	public static bool[] Level5Visted = new bool[11];
	
	void Start(){
		keepScore = true;
		
		if(GameObject.FindGameObjectWithTag("Spawn Pool") != null)
			SpawnPoolGameObject = GameObject.FindGameObjectWithTag("Spawn Pool").transform;
		
		if(GameObject.FindGameObjectWithTag("Spawn Pool") != null)
			myDespawnAll = GameObject.FindGameObjectWithTag("Spawn Pool").GetComponent<DespawnAll>();
		
		// Lower lodBias caps shader detail harder; a value above 1 leaves Shader.globalMaximumLOD
		// unchanged.
		if(QualitySettings.lodBias < 0.25f){
			Shader.globalMaximumLOD = 250;
		}else if(QualitySettings.lodBias < 0.5f){
			Shader.globalMaximumLOD = 350;
		}else if(QualitySettings.lodBias < 0.75f){
			Shader.globalMaximumLOD = 400;
		}else if(QualitySettings.lodBias < 1){
			Shader.globalMaximumLOD = 600;
		}else if(QualitySettings.lodBias == 1){
			Shader.globalMaximumLOD = 1000;
		}
		
		// Solver effort is re-evaluated every 0.2 seconds, starting 2 seconds in.
		InvokeRepeating("PhysicsScale",2,0.2f);
	}
	
	void Update(){
		
		// First Update: frameCount goes from 1 to 2. Second Update: colliders are restored and all
		// pools are cleared, and the two increments take frameCount to 4, so this block never runs
		// again.
		if(frameCount <= 2){
			if(frameCount == 2){
				for(int i = 0; i < spawnedObjects.Count; i++){
					Collider[] children = spawnedObjects[i].GetComponentsInChildren<Collider>();
					foreach(Collider child in children){
						// Here gameObject is this component's own object, so colliders on it stay
						// untouched.
						if(child.gameObject != gameObject){
							child.enabled = true;
						}
					}
				}
				frameCount += 1;
				if(myDespawnAll != null){
					myDespawnAll.DespawnAllItems();
				}
			}
			frameCount += 1;
		}
		
		if(DespawnOccuring > 0){
			// Counts down about one per sixtieth of a second, so at 30 fps it drops by about 2 per
			// frame and can end slightly below zero.
			DespawnOccuring -= Mathf.CeilToInt(Time.deltaTime*60);
		}
		
		HeatWaveTimer += Time.deltaTime;
		// Every 0.4 seconds one heat wave is removed from the count, which never goes below 0.
		if(HeatWaveTimer > 0.4f){
			HeatWaveTimer = 0;
			TotalHeatWaves -= 1;
			if(TotalHeatWaves < 0){
				TotalHeatWaves = 0;
			}
		}
		
		// At speed above 5, firing holds the multiplier near 4 and holding fire climbs it toward
		// 6; at lower speed, firing drains it to 1 and holding fire settles it near 2.
		if(MainPosition.speed > 5){
			if(Input.GetButton("Fire1")){
				if(scoreMultiplier > 4){
					scoreMultiplier -= 1.6f * Time.deltaTime;
				}else{
					scoreMultiplier += 0.8f * Time.deltaTime;
				}
			}else{
				if(scoreMultiplier > 6){
					scoreMultiplier = 6;
				}else{
					scoreMultiplier += 1.6f * Time.deltaTime;
				}
			}
		}else{
			if(Input.GetButton("Fire1")){
				if(scoreMultiplier > 1){
					scoreMultiplier -= 3.2f * Time.deltaTime;
				}else{
					scoreMultiplier = 1;
				}
			}else{
				if(scoreMultiplier > 2){
					scoreMultiplier -= 1.6f * Time.deltaTime;
				}else{
					scoreMultiplier += 0.8f * Time.deltaTime;
				}
			}
		}
		
		// Hard cap shared by all branches, so the multiplier stays at or below 6 after every
		// Update.
		if(scoreMultiplier > 6){
			scoreMultiplier = 6;
		}
	}
	
	public static void AddScore(int points){
		if(scoreMultiplier > 6){
			StatKeeper.smth += 1;
		}
		
		if(keepScore){
			// 100 points at multiplier 3 gives 300 on difficulty 2 or in the Tutorial2 level, 270
			// on difficulty 1, and 225 otherwise.
			if(PlayerSetup.difficulty == 2 || Application.loadedLevelName == "Tutorial2"){
				score += Mathf.RoundToInt(points*scoreMultiplier);
			}else if(PlayerSetup.difficulty == 1){
				score += Mathf.RoundToInt(points*scoreMultiplier*.9f);
			}else{
				score += Mathf.RoundToInt(points*scoreMultiplier*.75f);
			}
		}
		
		// Every call adds one to Player.boost unless the Boost button is held, even when keepScore
		// is false.
		if(!Input.GetButton("Boost")){
			Player.boost+=1;
		}
	}
	
	void PhysicsScale(){
		// Heavier projectile load lowers solver iterations in bands of 25: 0–24 gives 4, and 75 or
		// more gives 1.
		if(TotalProjectiles < 25){
			Physics.solverIterationCount = 4;
		}else if(TotalProjectiles >= 25 && TotalProjectiles < 50){
			Physics.solverIterationCount = 3;
		}else if(TotalProjectiles >= 50 && TotalProjectiles < 75){
			Physics.solverIterationCount = 2;
		}else if(TotalProjectiles >= 75){
			Physics.solverIterationCount = 1;
		}
	}

	/// <summary>
	/// Each call spawns at most one instance, so reaching totalAmount takes that many calls before
	/// the first Update; the pool is named after the prefab and parented under the "Spawn Pool"
	/// object.
	/// </summary>
	public void CacheSpawnables(GameObject prefab, int totalAmount){
		if(frameCount == 1){
			if(!PoolManager.Pools.ContainsKey(prefab.name)){
				SpawnPool pool = PoolManager.Pools.Create(prefab.name);
				pool.transform.parent = SpawnPoolGameObject;
			}
			if(PoolManager.Pools[prefab.name].Count < totalAmount){
				// Instances are placed at z -10 until they are despawned on the second frame.
				Transform instance = PoolManager.Pools[prefab.name].Spawn(prefab.transform, new Vector3(0,0,-10), Quaternion.identity);
				spawnedObjects.Add(instance);
				
				Collider[] children = instance.GetComponentsInChildren<Collider>();
				foreach(Collider child in children){
					// Here the comparison is with the prefab parameter, not this component's object.
					if(child.gameObject != prefab){
						child.enabled = false;
					}
				}
			}
		}
	}
}
