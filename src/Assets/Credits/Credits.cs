using UnityEngine;

public class Credits : MonoBehaviour {
	public GUISkin DrDNA;
	public Texture creditsPage;
	// Use this for initialization
	private void Start () {
		
	}
	
	// Update is called once per frame
	private void Update () {
	
	}

	private void OnGUI () {
		GUI.skin = DrDNA;

		// GUIStyle.none keeps the skin from adding a box or padding around the credits texture.
		GUI.Label(new Rect(0,0,creditsPage.width,creditsPage.height),creditsPage,GUIStyle.none);

		if(GUI.Button(new Rect(345,347,300,50),"Back to Start")){
			Application.LoadLevel("Start");
		}

	}
}
