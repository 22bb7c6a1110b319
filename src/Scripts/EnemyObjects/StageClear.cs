/*
 * Ends a stage: on start it removes every object tagged Enemy, leaves a transition effect where
 * each one stood, incapacitates the player and sets the shared Interface.isPaused flag. A centered
 * banner shows the unlit texture, then the lit one. Once litTime passes, it loads the next stage
 * through the camera's Interface, restores the player, unpauses and destroys itself.
 */
using UnityEngine;

public class StageClear : MonoBehaviour {
    float lifeTime = 0.0f;
    public float unlitTime;
    public float litTime;
    public Texture unlit;
    public Texture lit;
    public GameObject transitionParticle;
    public GameObject Player;

    //scripts
    Interface iScript;
    DrController pScript;

    float xPos, yPos;

	void Start () {
        GameObject[] objs = GameObject.FindGameObjectsWithTag("Enemy");

        foreach (GameObject obj in objs) {
            Enemy scr = obj.GetComponent<Enemy>();
            Instantiate(transitionParticle, obj.transform.position, Quaternion.identity);
            scr.DestroyMe();
        }

        Player = GameObject.FindWithTag("Player");
        pScript = Player.GetComponent<DrController>();
        pScript.damageimmune = DrController.damageImmune.Incapacitated;
        // Integer division centers the banner by the unlit texture's size, and the lit texture
        // uses the same size. A 1024-wide screen and a 300-wide texture give x = 512 - 150 = 362.
        xPos = (Screen.width / 2) - (unlit.width / 2);
        yPos = (Screen.height / 2) - (unlit.height / 2);

        iScript = Camera.mainCamera.GetComponent<Interface>();

        Interface.isPaused = true;
	}
	
	void Update () {
        lifeTime += Time.deltaTime;
	}

    void OnGUI () {
        if (lifeTime <= unlitTime)
            GUI.DrawTexture(new Rect(xPos, yPos, unlit.width, unlit.height), unlit);
        else
            GUI.DrawTexture(new Rect(xPos, yPos, unlit.width, unlit.height), lit);

        if (lifeTime >= litTime) {
            // The pause flag also acts as a run-once guard. OnGUI can run again in the same frame,
            // before Destroy takes effect, and this check stops the stage from advancing twice.
            if (Interface.isPaused == true) {
                iScript.changeStage(Interface.currentStage + 1);
                Interface.currentStage++;
                Interface.isPaused = false;
                pScript.damageimmune = DrController.damageImmune.AverageJoe;
                Destroy(gameObject);
            }
        }
    }
}
