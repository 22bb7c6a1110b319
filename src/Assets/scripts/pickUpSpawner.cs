/*
 * Spawns health or life pickups on a timer. Only unpaused frame time counts toward spawnRate. Each
 * spawn places the pickup at a random point within the bounds, at height 0.5. The spawner then
 * hands the pickup the same bounds, the player and itself. playSound plays the matching clip
 * through this object's audio source.
 */
using UnityEngine;

public class pickUpSpawner : MonoBehaviour
{
    public float leftBound;
    public float rightBound;
    public float upperBound;
    public float lowerBound;

    public float spawnRate;
    private float spawnTimer;

    public GameObject lifeUp;
    public float lifeUpChance;
    public AudioClip SoundLife;
    public GameObject healthUp;
    public float healthUpChance;
    public AudioClip SoundHealth;


    public GameObject spawnObject;
    public GameObject Player;
	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (!Interface.isPaused)
        {
            spawnTimer += Time.deltaTime;
        }

        if (spawnTimer >= spawnRate)
        {
            // The int overload of Random.Range excludes its upper bound, so the roll is 0 to 100
            // inclusive.
            spawnPickUp(Random.Range(0, 101));
        }
	}

    private Vector3 findSpot()
    {
        return new Vector3(Random.Range(leftBound, rightBound), 0.5f, Random.Range(lowerBound, upperBound));
    }

    private void spawnPickUp(float n)
    {
        GameObject temp;

        // With healthUpChance 30 and lifeUpChance 20, a roll of 25 gives health and 45 gives life.
        // A roll of 70 leaves spawnObject holding its previous prefab.
        if (n <= healthUpChance)
        {
            spawnObject = healthUp;
        } else if(n > healthUpChance && n <= healthUpChance+lifeUpChance)
        {
            spawnObject = lifeUp;
        }
        temp = (GameObject)Instantiate(spawnObject, findSpot(), Quaternion.identity);
        pickUp tempComponent = temp.GetComponent<pickUp>();
        tempComponent.leftBound = leftBound;
        tempComponent.rightBound = rightBound;
        tempComponent.upperBound = upperBound;
        tempComponent.lowerBound = lowerBound;
        tempComponent.Player = Player;
        tempComponent.spawnScript = GetComponent<pickUpSpawner>();
        // Stops the new pickup from physically colliding with the player.
        Physics.IgnoreCollision(temp.collider, Player.collider);
        spawnTimer = 0;
    }
    public void playSound(string T)
    {
        // Any string other than "Life" plays the health clip.
        if (T == "Life")
        {
            audio.PlayOneShot(SoundLife);
        } else
        {
            audio.PlayOneShot(SoundHealth);
        }
    }
}
