/*
 * Posts once at scene start to RootMenu's username-check URL and sets Auth.noDataConnection from
 * whether the request errored, without reading the response.
 */
using UnityEngine;
using System.Collections;

public class CheckInternet : MonoBehaviour {
	// Use this for initialization
	void Start () {
		string url = RootMenu.verifyUsernameURL;
		
		WWWForm form = new WWWForm();
		form.AddField("user", "testingConnection");
		
		WWW w = new WWW(url,form);
		StartCoroutine(WaitForRequest(w));
	}
		IEnumerator WaitForRequest(WWW www)
		{
			yield return www;
			if (www.error == null){
				Auth.noDataConnection = false;
			}
			else{
				Auth.noDataConnection = true;
			}
		}
}
