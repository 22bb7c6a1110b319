using UnityEngine;
using System;
 
public class KongregateAPI : MonoBehaviour
{
   
    public string UserName = "Guest" ;
    public string GameAuthToken = string.Empty ;
    public bool IsKongregate = false ;
    public int UserId = 0 ;
 
    private bool primaryScript;
   
    //This is a callback that will be sent by our Kongregate API Loader SWF - it will receive relevant information about the user from Kongregate
    void OnKongregateAPILoaded(string pUserInfoString)
    {      
        // The page calls this by name with "id|name|token". A non-numeric id makes int.Parse
        // throw, and fewer than three fields throws on indexing.
        IsKongregate = true ;
     
        //Data is passed in pipe-separated
        string[] data = pUserInfoString.Split(new char[]{'|'}) ;
     
        //Set the user ID
        UserId = int.Parse(data[0]) ;
        //Set the authenticated user name
        UserName = data[1] ;
        //Set the game authentication token
        GameAuthToken = data[2] ;
    }
       
    void Awake()
    {
		// The new instance clears its own flag first so the scan below never counts itself. Only
		// the first instance to become primary survives; later copies are destroyed.
		primaryScript = false;
		bool primaryCheck = false;
 		KongregateAPI kong;
		
		UnityEngine.Object[] kongs = FindObjectsOfType(typeof(KongregateAPI));
		
		for (int i = 0; i < kongs.Length; i++) {
			kong = (KongregateAPI) kongs[i];
			if (kong.primaryScript == true)
				primaryCheck = true;
		}
		
		if (primaryCheck == true) {
			Destroy(gameObject);
		} else {
			// The second string in the script must match the callback method name above.
			primaryScript = true;
    			// This JavaScript line will pass a reference to our API language agnostically
        		Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){ kongregateUnitySupport.initAPI('KongregateAPI', 'OnKongregateAPILoaded');};");
		}
        // Make this the primary instance of KongregateAPI and DO NOT destroy it on any level load
        // Another way of doing this is by creating a singleton
        DontDestroyOnLoad(gameObject) ;
    }
   
    // Start will fire on the first frame update, not on Awake
	void Start ()
	{
	}
	
	public void submitHighScore (int s) {
		Application.ExternalCall("kongregate.stats.submit", "Score", s);
	}
	
	public void submitAchievementCount (int s) {
		Application.ExternalCall("kongregate.stats.submit", "Achievements", s);
	}

}
