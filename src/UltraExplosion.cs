/*
 * When spawned after the level's first second, starts SceneLight's explosion dimming.
 */
using UnityEngine;

public class UltraExplosion : MonoBehaviour {
	void OnSpawned() {
		if (Time.timeSinceLevelLoad > 1) {
			SceneLight.dimIt = true;
		}
	}
}
