using UnityEngine;
//short-lived cloud effect that removes itself once its lifetime is up
public class CloudFX : MonoBehaviour {
	public float lifeTime;
	private float lifeTimer;
	// Use this for initialization
	private void Start () {
		
	}
	
	// Update is called once per frame
	private void Update () {
		lifeTimer+= Time.deltaTime;
		// Zero or negative lifeTime destroys the object on its first Update.
		if(lifeTimer >= lifeTime){
			Destroy(this.gameObject);
		}
		
	}
}
