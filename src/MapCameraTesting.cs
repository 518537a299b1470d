using UnityEngine;

/// <summary>
/// Plays camera zoom clips from input. Fire1 plays "Zoom to 1", while Boost and WeaponSelect each
/// toggle Planet between 1 and 2 by running their clip forward or backward.
/// </summary>
public class MapCameraTesting : MonoBehaviour {

	private int Planet = 1;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButton("Fire1")) {
			animation["Zoom from 1 to 2"].speed = 1.0f;
			animation.Play("Zoom to 1");
		}
		if (Input.GetButton("Boost") && animation["Zoom to 2"].time == 0) {
			if (Planet == 2) {
				Planet = 1;
				animation["Zoom to 2"].speed = -1;
				// Backward playback starts at the clip's end with speed -1.
				animation["Zoom to 2"].time = animation["Zoom to 2"].length;
				animation.Play("Zoom to 2");
			} else {
				Planet = 2;
				animation["Zoom to 2"].speed = 1;
				// Starting at 0.001 rather than 0 makes the time == 0 guard fail while the clip
				// runs, so held input cannot restart it.
				animation["Zoom to 2"].time = 0.001f;
				animation.Play("Zoom to 2");
			}
		}
		if (Input.GetAxis("WeaponSelect") > 0.01 && animation["Zoom from 1 to 2"].time == 0) {
			if (Planet == 2) {
				Planet = 1;
				animation["Zoom from 1 to 2"].speed = -1;
				animation["Zoom from 1 to 2"].time = animation["Zoom from 1 to 2"].length;
				animation.Play("Zoom from 1 to 2");
			} else {
				Planet = 2;
				animation["Zoom from 1 to 2"].speed = 1;
				animation["Zoom from 1 to 2"].time = 0.001f;
				animation.Play("Zoom from 1 to 2");
			}
		}
	}
}
