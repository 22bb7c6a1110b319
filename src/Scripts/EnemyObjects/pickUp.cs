/*
 * A timed pickup that plays explodeFX when it appears, and again when lifeTime runs out just
 * before it destroys itself. When the player's trigger touches it, it plays a sound through its
 * spawner. It then either adds a life, reported to Achievements, or adds amtHealthGiven to the
 * player's health. In both cases it also increments the matching static counter.
 */
using UnityEngine;

public class pickUp : MonoBehaviour {

    public enum pickUpType {
        LifeUp,
        HealthUp,
    }
    public pickUpType pickuptype = pickUpType.HealthUp;

    public float lifeTime;
    private float timer = 0;

    public float leftBound;
    public float rightBound;
    public float upperBound;
    public float lowerBound;

    public GameObject Player;
    Achievements achieveScript;

    public GameObject explodeFX;

    /// <summary>
    /// This must be assigned before the pickup is collected, because the collect sounds play
    /// through it.
    /// </summary>
    public pickUpSpawner spawnScript;

    public int amtHealthGiven;

    // Use this for initialization
    void Start () {

        achieveScript = Camera.mainCamera.GetComponent<Achievements>();

        Instantiate(explodeFX, transform.position, Quaternion.identity);
    }

    // Update is called once per frame
    void Update () {
        timer += Time.deltaTime;

        if (timer >= lifeTime)
        {
            Instantiate(explodeFX, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider otherObject) {
        if(otherObject.tag == "PTrigger") {
            if(pickuptype == pickUpType.LifeUp)
            {
                spawnScript.playSound("Life");
                DrController.Lives++;
                achieveScript.setMaxLives(DrController.Lives);

                DrController.lifePackCount++;
            }
            else if (pickuptype == pickUpType.HealthUp)
            {
                spawnScript.playSound("Health");

                DrController.playerHealth += amtHealthGiven;

                DrController.healthPackCount++;
            }

            Destroy(gameObject);
        }

        if (otherObject.tag == "Wall") {
            // A pickup that touches a wall is moved to a random point inside the bounds, at a
            // fixed height of 0.5.
            transform.position = findSpot();
        }
    }

    Vector3 findSpot () {
        Vector3 spot;
        spot.x = Random.Range(leftBound, rightBound);
        spot.y = 0.5f;
        spot.z = Random.Range(lowerBound, upperBound);
        return spot;
    }
}
