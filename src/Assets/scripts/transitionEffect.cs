using UnityEngine;

public class transitionEffect : MonoBehaviour {


    public float emitTime;
    public float lifeTime;

    private float timer;
    

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The timer is never reset. Emission stops at emitTime and the object dies at lifeTime,
        // e.g. 1 and 3 leave 2 seconds for live particles to fade.
        timer += Time.deltaTime;
        //in the 'magic zone' turn off the particle emitter.
        if (timer >= emitTime) {
            particleEmitter.emit = false;
        }
        //Once some time elapses, destroy the effect
        if (timer >= lifeTime) {
            Destroy(gameObject);
        }
	}
}
