using UnityEngine;

//Just a start to some sound code - nothing intimidating there.
public class soundScript : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
        if(Input.GetButtonDown("Mute"))
        {
            toggleSound();
        }
	}

    public void toggleSound()
    {
        // Only a volume of exactly 0 counts as muted, so any other level, e.g. 0.5, goes to 0.
        if (AudioListener.volume == 0)
            AudioListener.volume = 1;
        else
            AudioListener.volume = 0;
    }
}
