using UnityEngine;
using System;


//This class manages tise particle timer and its life and death cycle.  Basically,
//this thing moves in a direction towards something...at some speed it dies when it reaches that 
//something.
public class tractorParticle : MonoBehaviour
{
    /// <summary>
    /// Movement is on the XZ plane only, and the particle's y never changes.
    /// </summary>
    public GameObject enemy;           //Direction
    public float tractorParticleRate;  
    public float tractorParticleSpeed; //How fast it moves

    

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        try
        {
                    //Which way to head style polar coordinates uh oh
            float angleDistance = Mathf.Atan2(enemy.transform.position.z - transform.position.z, enemy.transform.position.x - transform.position.x);
            
            Vector3 tempVector = new Vector3();
            
            //Convert from polar to x and y cartesian (math again) coordinate
            tempVector.x = Mathf.Cos(angleDistance) * tractorParticleSpeed * Time.deltaTime;
            // Each frame moves speed * deltaTime, e.g. speed 10 at 0.02 s per frame gives 0.2
            // units.
            tempVector.z = Mathf.Sin(angleDistance) * tractorParticleSpeed * Time.deltaTime;
            
            //Move the particle to that vector
            transform.Translate(tempVector, Space.World);

            //Check the distance from the enemy and if it's close enough, destroyes the particle
                   
            float distanceX = enemy.transform.position.x - transform.position.x;            // Distance on each axis
            float distanceZ = enemy.transform.position.z - transform.position.z;

            float distanceLinear = Mathf.Sqrt((distanceZ * distanceZ) + (distanceX * distanceX));      // Distance as the crow flies...

            //within distance range, kill the particle.
            if (distanceLinear <= .5) {
                Destroy(gameObject);
            }
        }
        catch
        {
            // If enemy is null or already destroyed, the access throws, and the particle removes
            // itself.
            Destroy(gameObject);
        }
    }
}
