/*
 * Loads one of six named demo scenes when the matching number key from 1 to 6 is pressed; each key
 * is checked independently every frame.
 */
using UnityEngine;

public class DemoController : MonoBehaviour {
	
	void Update () {
		if(Input.GetKeyDown("1")){
			Application.LoadLevel("demo-eremos");
		}
		if(Input.GetKeyDown("2")){
			Application.LoadLevel("demo-map");
		}
		if(Input.GetKeyDown("3")){
			Application.LoadLevel("demo-menu");
		}
		if(Input.GetKeyDown("4")){
			Application.LoadLevel("demo-nimbulos");
		}
		if(Input.GetKeyDown("5")){
			Application.LoadLevel("demo-nimbulos2");
		}
		if(Input.GetKeyDown("6")){
			Application.LoadLevel("demo-start");
		}
	}
}
