using UnityEngine;

public class DemoController : MonoBehaviour {
	
	void Update () {
		if(Input.GetKey("1")){
			Application.LoadLevel("demo-eremos");
		}
		if(Input.GetKey("2")){
			Application.LoadLevel("demo-map");
		}
		if(Input.GetKey("3")){
			Application.LoadLevel("demo-menu");
		}
		if(Input.GetKey("4")){
			Application.LoadLevel("demo-nimbulos");
		}
		if(Input.GetKey("5")){
			Application.LoadLevel("demo-nimbulos2");
		}
		if(Input.GetKey("6")){
			Application.LoadLevel("demo-start");
		}
	}
}
