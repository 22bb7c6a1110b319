/*
 * Flies a projectile in a straight line at the angle given by direction. It is destroyed with an
 * explosion when it leaves the bounds, hits a wall or reaches the player's trigger. On reaching
 * the player's trigger it first deals attackDamage through the player's DrController.
 */
using UnityEngine;

public class monkeyProjectile : MonoBehaviour {
    public float ProjectileSpeed;
    Enemy enemy;
    public float direction;
    Vector3 moveDirection = new Vector3(0.0f, 0.0f, 0.0f);

    public float leftBound;
    public float rightBound;
    public float upperBound;
    public float lowerBound;

    public GameObject explosion;

    public GameObject Player;
    public float attackDamage;

    // Use this for initialization
    void Start () {
    
    }
    
    // Update is called once per frame
    void Update () {
        // direction is in radians: 0 moves along +x and pi/2 along +z. These are the projectile's
        // own axes, because Translate defaults to local space.
        moveDirection.x = Mathf.Cos(direction) * ProjectileSpeed * Time.deltaTime;
        moveDirection.z = Mathf.Sin(direction) * ProjectileSpeed * Time.deltaTime;

        transform.Translate(moveDirection);

        if (transform.position.x < leftBound || transform.position.x > rightBound || transform.position.z > upperBound || transform.position.z < lowerBound)
            blewUp();
    }

    void OnTriggerEnter(Collider otherObject) {
        if(otherObject.tag == "PTrigger") {
            // Player must be assigned before any hit. The DrController is looked up again on every
            // hit.
            DrController control = Player.GetComponent<DrController>();
            control.getHit(attackDamage);
            blewUp();
        }

        if (otherObject.tag == "Wall") {
            blewUp();
        }
    }

    void blewUp () {
        Instantiate(explosion, transform.position, Quaternion.identity);
        Destroy(gameObject);    
    }
}
