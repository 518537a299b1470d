/*
 * Pre-spawns one instance per pooled prefab at startup so each is instantiated once, and holds
 * their colliders off for a frame. Start walks the children of the object tagged "Spawn Pool". For
 * each child whose name is a pool key, it spawns that child's first child through the pool at
 * (0,0,-10), records it in spawnedObjects and disables its colliders. Update counts calls; on the
 * second it re-enables the recorded colliders and destroys this game object, so the work runs only
 * once.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class Cache : MonoBehaviour {

    // Frame count, set to 2 objects spawned during first frame update
    // will become visible
    private int frameCount;

    // List of all spawned objects to enable later
    private List<Transform> spawnedObjects = new List< Transform >();

	// Use this for initialization
	void Start () {
        // Find all prefabs in the spawnPool folder (set as its tag)
        Transform spawnFolder = GameObject.FindGameObjectWithTag("Spawn Pool").transform;

        // Do not load any of the pools, because it will create errors. 
        // You need to actually make an instance of the object for it to
        // load the required components and materials

        // Cycle through each prefab
        for (int i = 0; i < spawnFolder.childCount; i++) {

            // Check if prefab is in pool, otherwise do not spawn!
            // We can then manage pools sizes in the listing and not have to remove object
            // Pool should automatically load the prefab by this point
            if( PoolManager.Pools.ContainsKey(spawnFolder.GetChild(i).gameObject.name) ) {  
                // Get child mesh
                Transform childMesh = spawnFolder.GetChild(i).transform.GetChild(0).transform;

                // Spawn into pool
                Transform spawnedObject = PoolManager.Pools[spawnFolder.GetChild(i).gameObject.name].Spawn(childMesh, new Vector3(0,0,-10), Quaternion.identity);

                // keep track of objects
                spawnedObjects.Add(spawnedObject);

                // Disable the objects
                Collider[] colliders = spawnedObject.GetComponentsInChildren<Collider>();

                // Colliders on the game object holding this script are skipped, here and again
                // when re-enabling.
                foreach (Collider c in colliders) {
                    // Must get gameObject property of collider first
                    // Do not disable camera
                    // If disabled then everything becomes invisible!
                    if (c.gameObject != this.gameObject) {
                        c.enabled = false;
                    }
                }
            }
        }
	}
	
	// Update is called once per frame
	void Update () {

        // frameCount starts at 0, so the first Update makes it 1 and the second makes it 2; this
        // object is then destroyed, so the branch runs only once.
        frameCount++;
        if (frameCount == 2) {

            // Enable when ready
            for (int i = 0; i < spawnedObjects.Count; i++) {

                // Enable the objects
                Collider[] colliders = spawnedObjects[i].GetComponentsInChildren<Collider>();

                foreach (Collider c in colliders) {
                    // Must get gameObject property of collider first
                    // Do not disable camera
                    // If disabled then everything becomes invisible!
                    if (c.gameObject != this.gameObject) {
                        // Every collider found is switched on, including any that were already
                        // disabled on the prefab before spawning.
                        c.enabled = true;
                    }
                }
            }


            // Destroy the object
            Destroy(this.gameObject);
        }

	}
}
