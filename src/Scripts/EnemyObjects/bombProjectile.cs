/*
 * Moves a bomb along an arc toward Destination and explodes it there. Each frame it measures the
 * horizontal distance to the target. The bomb climbs over the first half of that distance and
 * falls over the second half. It blows up as soon as the distance starts growing again, which
 * means it has passed the target.
 */
using UnityEngine;

public class bombProjectile : MonoBehaviour {
    public float ProjectileSpeed;
    Enemy enemy;
    public float direction;
    Vector3 moveDirection = new Vector3(0.0f, 0.0f, 0.0f);

    public Vector3 Destination = new Vector3(0.0f, 0.0f, 0.0f);

    float distance = 0;
    float totalDistance;
    float lastDistance;

    public float upSpeed;

    public GameObject explosion;
    public GameObject explosionFX;

	// Use this for initialization
	void Start () {
        float xDis = this.transform.position.z - Destination.z;
        float xDis2 = this.transform.position.x - Destination.x;

        // This distance is measured on the x-z plane only, ignoring height. It seeds both the
        // shrinking-distance check and the half-way point.
        lastDistance = Mathf.Sqrt(xDis * xDis + xDis2 * xDis2);
        totalDistance = lastDistance;
	}
	
	// Update is called once per frame
	void Update () {
        float xDis = this.transform.position.z - Destination.z;
        float xDis2 = this.transform.position.x - Destination.x;

        distance = Mathf.Sqrt(xDis * xDis + xDis2 * xDis2);

        if (distance > lastDistance)
            Kaboom();
        else
            lastDistance = distance;

        moveDirection.x = Mathf.Cos(direction) * ProjectileSpeed * Time.deltaTime;
        moveDirection.z = Mathf.Sin(direction) * ProjectileSpeed * Time.deltaTime;

        // With a totalDistance of 10, the bomb rises while more than 5 remains and sinks below 5.
        // At exactly 5 it keeps the previous frame's y step.
        if (distance > totalDistance / 2)
            moveDirection.y = upSpeed * Time.deltaTime;
        else if (distance < totalDistance / 2)
            moveDirection.y = -upSpeed * Time.deltaTime;

        this.transform.Translate(moveDirection);
    }

    void Kaboom() {
        GameObject blast = (GameObject)Instantiate(explosion, transform.position, Quaternion.identity);

        Vector3 bombPos = new Vector3(this.transform.position.x, 1.5f, this.transform.position.z);
        Instantiate(explosionFX, bombPos, Quaternion.identity);
        // The explosion object stays in the scene but its renderer is hidden. Only the effect
        // spawned at height 1.5 is visible.
        blast.renderer.enabled = false;
        Destroy(gameObject);
    }
}
