/*
 * Moves a shot across the XZ plane along the angle direction, in radians, at ProjectileSpeed units
 * per second. The shot explodes when it leaves the bounds, hits a wall or hits an enemy.
 */
using UnityEngine;

public class Projectile : MonoBehaviour {
	
	public float ProjectileSpeed;
	private Enemy enemy;
	public float direction;
	private Vector3 moveDirection;
	
	public float leftBound;
	public float rightBound;
	public float upperBound;
	public float lowerBound;
	public float stunLength;
	public GameObject explosion;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		moveDirection.x = Mathf.Cos(direction)*ProjectileSpeed*Time.deltaTime;
		moveDirection.z = Mathf.Sin(direction)*ProjectileSpeed*Time.deltaTime;
			
		transform.Translate(moveDirection);
		
		if (transform.position.x < leftBound || transform.position.x > rightBound || transform.position.z > upperBound || transform.position.z < lowerBound) {
			blewUp();
		}
	}
	
	void OnTriggerEnter(Collider otherObject) {
		if (otherObject.tag == "Enemy") {
			Enemy enemyScript = otherObject.GetComponent<Enemy>();
			// A free enemy is stunned for stunLength, while a stunned or grabbed one starts its
			// TrapMe coroutine instead.
			if (enemyScript.state == Enemy.State.Free) {
				enemyScript.StunMe(stunLength);
			} else if (enemyScript.state == Enemy.State.Stunned || enemyScript.state == Enemy.State.Grabbed) {
				enemyScript.StartCoroutine("TrapMe");
			}
			blewUp();
		}
		if (otherObject.tag == "Wall") {
			blewUp();
		}
	}
	
	/// <summary>
	/// Spawns the explosion at the shot's position before destroying the shot.
	/// </summary>
	void blewUp() {
		Instantiate(explosion, transform.position, Quaternion.identity);
		Destroy(gameObject);
	}
}
