/*
 * Posts StatKeeper.sendQueue with WWW whenever a queue object other than the last one sent
 * appears. The attempt flag keeps at most one request in flight.
 */
using UnityEngine;
using System.Collections;

public class Relay : MonoBehaviour {
	
	bool attempt = false;
	
	// Use this for initialization
	void Start ()
	{
		
	}

	void Update ()
	{
		
		if(!(StatKeeper.sendQueue == null) && !attempt && !(StatKeeper.sendQueue == StatKeeper.sendQueueSent))
		{
			attempt = true;
			string url = "http://stats-server.example/record_api/test_receive_v3.php";
			
			WWW www = new WWW(url,StatKeeper.sendQueue);
			
			// This is marked as sent before any reply arrives, so a failed post is not retried
			// until a new queue replaces it.
			StatKeeper.sendQueueSent = StatKeeper.sendQueue;
			
			
			StartCoroutine(WaitForRequest(www));
			
		}
	
	}
	
    IEnumerator WaitForRequest(WWW www)
    {
        yield return www;

        // check for errors
        if (www.error == null)
        {
            Debug.Log("Success Logging");
			attempt = false;
        } else {
            
		
            Debug.Log(www.error);
			attempt = false;
        }    
    }
	

	
}
