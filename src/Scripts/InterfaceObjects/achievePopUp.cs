/*
 * Shows an achievement text box that slides down to MaxY and stays there for lifeTime seconds. It
 * then slides back up and destroys itself once it is above y -120. It survives scene loads, so a
 * level change does not cut the popup off.
 */
using UnityEngine;

public class achievePopUp : MonoBehaviour {
    public float startX;
    public float startY;
    public float MaxY;
    public float Speed;
    
    //lifeTime of the display
    public float lifeTime;
    private float timer;

    public string Cheevo;
    public GUIStyle LookAtMe;

    //Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(transform.gameObject);
    }

    void Update () {
        timer += Time.deltaTime;

        if (timer >= lifeTime)
        {
            startY -= Speed * Time.deltaTime;
            if (startY < -120)
                Destroy(gameObject);
        }
        else
        {
            startY += Speed * Time.deltaTime;
            if (startY > MaxY)
                startY = MaxY;
        }
    }

    void OnGUI()
    {
        // Resetting to the default skin keeps a skin set by another script from styling the popup.
        GUI.skin = null;

        GUI.BeginGroup(new Rect(startX, startY, 165, 50));
        GUI.Label(new Rect(0, 0, 165, 50), Cheevo, LookAtMe);
        GUI.EndGroup();
    }
}
