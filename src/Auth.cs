/*
 * Sends a login request and records its outcome in static and instance flags that other code
 * reads. sendToApi joins username and password with semicolons and Base64-encodes the result. It
 * posts that string with a digit-derived hash and stores a second expected value in returnHash
 * before the coroutine starts. WaitForRequest then sets logged_in or failed from the response, or
 * noconnection and noDataConnection when the request errors.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class Auth : MonoBehaviour {
	
	public static string authenticationURL = "https://forum.gamesite.example/passwdv2.php";
	
	public string username;
	public string password;
	public string encrypted_password;
	public static bool logged_in;
	public bool failed;
	public bool noconnection;
	//contentstring = string containing the username and password
	private string returnHash;
	
	
	public static bool noDataConnection;
	
	void Start () 
	{
		username = string.Empty;
		password = string.Empty;
	}
	public void sendToApi(){
		noconnection = false;
		failed = false;
		
		string sendString = string.Empty;
		
		sendString += username + ";";
		sendString += password + ";";
		
		
		sendString = lameEncrypt(sendString);
		
		string sendHash = createHash(sendString);
		createReturnHash(sendString);
		WWWForm form = new WWWForm();
		
		string url = authenticationURL;
		form.AddField("contentstring", sendString);
		form.AddField("hash", sendHash);
		WWW w = new WWW(url, form);
		StartCoroutine(WaitForRequest(w));
	}
	public string lameEncrypt(string lameString){
		var bytes = System.Text.Encoding.UTF8.GetBytes (lameString);
		return System.Convert.ToBase64String (bytes);
	}
	/// <summary>
	/// Takes the first six digits found in the encoded string, or all of them if there are six or
	/// fewer, and adds a fixed offset; for example, digits 1234567 give 123456 + 5784891 = 5908347.
	/// </summary>
	private string createHash(string sendString){
		string stripped = Regex.Replace(sendString, "[^0-9]", "");
		int val;
		if(stripped.Length > 6){
			val = int.Parse(stripped.Substring (0, 6));	
		}
		else{
			int.TryParse(stripped, out val);
		}
		val += 5784891;
		return val.ToString ();
	}
	private void createReturnHash(string sendString){
		string stripped = Regex.Replace(sendString, "[^0-9]", "");
		int val;
		if(stripped.Length > 6){
			val = int.Parse(stripped.Substring (0, 6));	
		}
		else{
			int.TryParse(stripped, out val);
		}
		val += 5791800;
		returnHash = val.ToString ();
	}
	IEnumerator WaitForRequest(WWW www){
		yield return www;
		// check for errors
		if (www.error == null){
			// Letters and symbols are stripped from the response first, so only its digits must
			// equal the value createReturnHash stored.
			if(returnHash == Regex.Replace(www.text, "[^0-9]", "")){
				logged_in = true;
				
				//For the new running game, empty the array directly after log in
				PlayerSetup.GhostRun = new string [11,6];
			}
			else{
				logged_in = false;
				failed = true;
			}
			noDataConnection = false;
		} else {
			Debug.Log("Failed");
			logged_in = false;
			noconnection = true;
			noDataConnection = true;
		}
	}
}
