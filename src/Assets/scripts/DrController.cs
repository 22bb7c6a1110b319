/*
 * Drives the player on a CharacterController. Each unpaused frame it reads axis input and moves
 * relative to referenceObject, labels the walk direction against the mouse-aim angle, turns toward
 * the mouse raycast point, fires projectiles and bombs behind cooldown timers, and grabs or
 * releases enemies through the Reticule. Lives, health, score and tallies are statics that outlive
 * scene loads, and Start resets them. Damage goes through getHit, which either starts DrDeath or
 * calls immunizeMe. DrDeath respawns the player or ends the game on the result screen, and a
 * coroutine toggles pause separately from Update.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CharacterController))]

public class DrController : MonoBehaviour
{
	public float playerSpeed = 0;
	private Vector3 moveDirection = Vector3.zero;
	public float timeToRespawn;
	
	public Vector3 spawnPoint;
	
	/// <summary>
	/// Incapacitated blocks movement, aiming, firing and grabbing. StarPower makes getHit do
	/// nothing until the immunity timer runs out. AverageJoe takes damage normally.
	/// </summary>
	public enum damageImmune {Incapacitated, StarPower, AverageJoe};
	
	public damageImmune damageimmune = damageImmune.AverageJoe;
	
	///////////////////// Director Variables
	
	public GameObject referenceObject;
	
	/// <summary>
	/// Degrees once Update sets it, measured in the x-z plane from +x toward +z, the same
	/// convention as moveAngle but in different units.
	/// </summary>
	public float lookAngle = 0.0f;
	private float moveAngle;
	private Quaternion playerRotation;
	
	///////////////////// End of Director Variables
	
	/////////////////////	Collision Variables
	
	public Vector3 pPosition;
	private float reticuleDistance;
	/// <summary>
	/// While set, Update stops refreshing pPosition and steers back toward it for one move, then
	/// clears the flag.
	/// </summary>
	public bool enemyCollision;
	
	/////////////////////	End of Collision Variables
	
	/////////////////////	Reticule Variables
	
	public GameObject transitionParticle;
	
	/////////////////////	End of Reticule Variables
	
	//////////////////////// Gun Variables
	
	public GameObject ProjectilePrefab;
	public GameObject bombPrefab;
	
	/// <summary>
	/// Cooldown in seconds after a shot, counted up by rofTimer.
	/// </summary>
	public float rateOfFire;
	private float rofTimer;
	
	enum fireState {Ready, Overheat};
	
	private enum bombDelay {Ready, Antiready};
	public float rateOfBombing;
	private float bombTimer;
	
	fireState firestate;
	bombDelay bombdelay;
	
	private Transform shootPosition;
	
	/// <summary>
	/// Ground point (y = 0) under the mouse. It keeps its last value whenever the raycast misses.
	/// </summary>
	private Vector3 dnabLocation;
	
	//////////////////////// End of Gun Variables
	
	/////////////////////// Enzyme variables
	public float grabstunFactor;
	/// <summary>
	/// These grab settings are copied into the Enemy by enableDrag each time a grab starts.
	/// </summary>
	public float grabPower;
	public float grabTimeToFullSpeed;
	public float grabTimeToStop;
	
	//////////////////////// End of Enzyme variables
	
	private Enemy enemy;
	
	//////////////////////// Audio
	public AudioClip damageFX;
	public AudioClip stunShootFX;
	public AudioClip deathFX;
	public AudioClip bombShootFX;
	
	//////////////////////// End of Audio
	
	//////////////////////// Walking Direction Variables
	
	public enum walkingDirection {Idle, Forward, Backward, Left, Right};
	public walkingDirection walkingdirection = walkingDirection.Idle;
	
	//////////////////////// End of Walking Direction Variables
	
	//////////////////////// Player variables
	
	public static int Lives = 3;
	public static int playerHealth = 100;
	
	//////////////////////// End of player variables
	
	//////////////////////// Spawner Variables
	private float immunityTimer;
	/// <summary>
	/// immunizeMe overwrites this with its argument, and every call in this class passes the field
	/// itself.
	/// </summary>
	public float immunityOnDamageLength;
	
	////////////////////////
	
	
	//////////////////// Score Library
	public static int Score;
	
	/// <summary>
	/// Per-type capture tallies, all reset to zero in Start.
	/// </summary>
	public static int trappedRabbit;
	public static int trappedFrill;
	public static int trappedMonkey;
	
	public static int trappedFrillRabbit;
	public static int trappedRabbitMonkey;
	public static int trappedMonkeyFrill;
	
	public static int trappedBlob;
	public static int trappedDragon;
	public static int trappedEvilScientist;
	
	public static int trappedRabbitBig;
	public static int trappedFrillBig;
	public static int trappedMonkeyBig;
	
	public static int trappedFrillRabbitBig;
	public static int trappedRabbitMonkeyBig;
	public static int trappedMonkeyFrillBig;
	
	public static int trappedBlobBig;
	public static int trappedDragonBig;
	public static int trappedEvilScientistBig;
	//////////////////// End of Score Library
	
	///////////////////// Achievement Records
	private Achievements achieveScript;
	/// <summary>
	/// Passed to the achievement checks on final death, then zeroed.
	/// </summary>
	public static int healthPackCount;
	public static int lifePackCount;
	public static int simulstunTally;
	public static int bombTally;
	
	////////////////////
	
	void Start()
	{
		// Shots spawn at this child found by path. If the hierarchy changes, Find returns null and
		// firing throws.
		shootPosition = transform.Find("curve9/curve10/root_jt/waist_jt/rib_jt/chest_jt/r_shoulder_jt/r_elbow_jt/r_hand_jt/gunSpin_jt/stunGun1:headusOBJexport/pCube5");
		
		achieveScript = Camera.mainCamera.GetComponent<Achievements>();
		
		// Statics keep their values across scene loads, so a new run must reset them here.
		playerHealth = 100;
		Score = 0;
		Lives = 3;
		healthPackCount = 0;
		trappedRabbit = 0;
		trappedFrill = 0;
		trappedMonkey = 0;
		trappedFrillRabbit = 0;
		trappedRabbitMonkey = 0;
		trappedMonkeyFrill = 0;
		trappedBlob = 0;
		trappedDragon = 0;
		trappedEvilScientist = 0;
		trappedRabbitBig = 0;
		trappedFrillBig = 0;
		trappedMonkeyBig = 0;
		trappedFrillRabbitBig = 0;
		trappedRabbitMonkeyBig = 0;
		trappedMonkeyFrillBig = 0;
		trappedBlobBig = 0;
		trappedDragonBig = 0;
		trappedEvilScientistBig = 0;
		
		// Keeps this player alive across scene loads, so Start runs only once for this object.
		DontDestroyOnLoad(gameObject);	
		
		// Started once here and unaffected by Update's pause check, so the pause key still works
		// while paused.
		StartCoroutine(PauseCoroutine());
	}
	
	// Update is called once per frame
	
	void Update()
	{	
		if(!Interface.isPaused) {
			
			CharacterController controller = GetComponent<CharacterController>();
			
			if(!enemyCollision)
			{
				pPosition = transform.position;
				
			}
			
			moveDirection = new Vector3(Input.GetAxisRaw("Horizontal"), 0, Input.GetAxisRaw("Vertical"));
			
			// && binds tighter than ||, so this means: input on either axis and not incapacitated.
			if(moveDirection.x != 0f && damageimmune != damageImmune.Incapacitated || moveDirection.z != 0f && damageimmune != damageImmune.Incapacitated)
			{
				if(!enemyCollision)
				{
					// The position terms cancel, leaving atan2(input z, input x). Input (1,0,1)
					// gives π/4, so the cos and sin below make diagonal speed equal playerSpeed,
					// the same as straight speed.
					moveAngle = Mathf.Atan2(((transform.position.z + moveDirection.z) - transform.position.z), ((transform.position.x + moveDirection.x) - transform.position.x));
				}
				
				else
				{
					// Points back toward the position saved before the enemy contact.
					moveAngle = Mathf.Atan2(pPosition.z - transform.position.z, pPosition.x - transform.position.x);
				}
				
				moveDirection.x = Mathf.Cos(moveAngle) * playerSpeed;
				moveDirection.z = Mathf.Sin(moveAngle) * playerSpeed;
				
				// Turns the input into referenceObject's frame so "up" follows that object rather
				// than world axes.
				moveDirection = referenceObject.transform.TransformDirection(moveDirection);
				
				controller.Move(moveDirection * Time.deltaTime);
				
				if(enemyCollision){
					enemyCollision = false;
				}
				
				// Both angles lie in (-180, 180], so the difference can reach 360. Example: look
				// 170 and move -170 give 340, which counts as Forward.
				float diffAngle = Mathf.Abs(lookAngle - moveAngle * Mathf.Rad2Deg);
				
				if(diffAngle < 45 || diffAngle > 315){
					walkingdirection = walkingDirection.Forward;
				}
				
				else if(diffAngle < 315 && diffAngle > 270){
					walkingdirection = walkingDirection.Right;
				}
				
				else if(diffAngle > 45 && diffAngle < 135){
					if(moveAngle * Mathf.Rad2Deg > lookAngle){
						walkingdirection = walkingDirection.Left;
					}
					
					else{
						walkingdirection = walkingDirection.Right;
					}
				}
				
				else if(diffAngle < 225 && diffAngle > 135){
					walkingdirection = walkingDirection.Backward;
				}
				
				else{
					if(moveAngle * Mathf.Rad2Deg < lookAngle){
						walkingdirection = walkingDirection.Left;
					}
					
					else{
						walkingdirection = walkingDirection.Right;
					}
				}
			}
			
			else{
				walkingdirection = walkingDirection.Idle;
			}
			
			// Drops the player down if it's in the air
			if(transform.position.y > 0.08)
			{
				// Acts as simple gravity, sinking 1 unit per second while above 0.08.
				controller.Move(new Vector3(0, -1, 0) * Time.deltaTime);
			}
			
			if(damageimmune != damageImmune.Incapacitated)
			{				
				RaycastHit rayHit;					
				Ray theRay = Camera.main.ScreenPointToRay(Input.mousePosition);
				
				// The ray reaches 100 units. On a miss, lookAngle, the rotation and dnabLocation
				// keep their previous values.
				if(Physics.Raycast(theRay, out rayHit, 100))
				{						
					// Angle about the x axis
					lookAngle = Mathf.Atan2((rayHit.point.z - transform.position.z), (rayHit.point.x - transform.position.x));
					
					lookAngle *= Mathf.Rad2Deg;
					
					// Sets the angle rotations and then applies it to the playerRotation
					playerRotation = Quaternion.Euler(0, -lookAngle + 90, 0);
					
					transform.rotation = playerRotation;
					
					
					
					// Creates the target of the bomb which is the world coordinates
					dnabLocation = new Vector3(rayHit.point.x, 0, rayHit.point.z);
				}
			}
			
			// The else branch runs the cooldown. It also runs while Ready but incapacitated, and
			// there it only re-sets Ready each time the timer fills.
			if(firestate == fireState.Ready && damageimmune != damageImmune.Incapacitated)
			{
				if(Input.GetButtonDown("Fire1"))
				{
					audio.PlayOneShot(stunShootFX);
					GameObject newProjectile = (GameObject) Instantiate(ProjectilePrefab, shootPosition.position, Quaternion.identity);
					
					// The projectile spawns at the gun on the player, so its collision with the
					// player is turned off.
					Physics.IgnoreCollision(newProjectile.collider, transform.root.collider);
					Projectile shootScript = newProjectile.GetComponent<Projectile>();
				
					// Passes the aim back to the projectile in radians.
					shootScript.direction = lookAngle/Mathf.Rad2Deg;
					
					firestate = fireState.Overheat;
				}
			}
			
			else
			{
				rofTimer += Time.deltaTime;
				
				if(rofTimer >= rateOfFire)
				{
					firestate = fireState.Ready;
					rofTimer = 0;
				}
			}
			
			// Drags an enemy is in the direction of the shot
			if(Input.GetButtonDown("Fire2") && damageimmune != damageImmune.Incapacitated)
			{
				// Looks up the reticule by tag on every press. The grab happens only if the
				// reticule reports a lock.
				Reticule reticule = GameObject.FindWithTag("Reticule").GetComponent<Reticule>();
				if(reticule.lockedOn)
				{
					enableDrag(reticule.dragObject);
				}
			}
			
			// Releasing turns a held enemy into Stunned. If nothing was grabbed, enemy is null and
			// the empty catch swallows the exception.
			if(Input.GetButtonUp("Fire2") )
			{
				try{
					if(enemy.state == Enemy.State.Grabbed)
					{
						enemy.state = Enemy.State.Stunned;
						
						enemy = null;
					}
				}
				catch{}
			}
			
			if(bombdelay == bombDelay.Ready)
			{
				if(Input.GetButtonDown("Bomb"))
				{
					audio.PlayOneShot(bombShootFX);
					// The bomb spawns at the object named pCube6. This local shootPosition hides
					// the field of the same name.
					GameObject pCube6 = GameObject.Find("pCube6");
					 
					Vector3 shootPosition = pCube6.transform.position;
					
					GameObject newBomb = (GameObject) Instantiate(bombPrefab, shootPosition, Quaternion.identity);
						
					Physics.IgnoreCollision(newBomb.collider, transform.root.collider);
					bombProjectile bombScript = newBomb.GetComponent<bombProjectile>();
							
					// Angle about the x axis of where the bomb gets shot
					bombScript.direction = lookAngle/Mathf.Rad2Deg;
					
					// Location where the dna bombs will be delivered
					bombScript.Destination = dnabLocation;
					
					bombdelay = bombDelay.Antiready;
					
					// Counts every bomb fired, for the achievement records.
					bombTally++;
				}
			}
			
			else
			{
				bombTimer += Time.deltaTime;
				
				if(bombTimer >= rateOfBombing)
				{
					bombdelay = bombDelay.Ready;
					bombTimer = 0;
				}
			}
			
			// Changes immunity status after hit
			if(damageimmune == damageImmune.StarPower)
			{
				// Counts the post-hit immunity down. It keeps running even if
				// immunityOnDamageLength changes midway.
				immunityTimer += Time.deltaTime;
				
				if(immunityTimer >= immunityOnDamageLength)
				{
					damageimmune = damageImmune.AverageJoe;
				}
			}
			
			// Health checker cannot be higher than 100
			if(playerHealth > 100)
			{
				// Clamps health raised above 100 from elsewhere, once per unpaused frame.
				playerHealth = 100;
			}
		}
	}
	
	private IEnumerator PauseCoroutine()
	{
		while(true)
		{
			if(Input.GetButtonDown("Pause"))
			{
				Interface iScript = Camera.mainCamera.GetComponent<Interface>();
				
				// Flips the pause state by reading the static flag.
				if(!Interface.isPaused){
					iScript.Pause(true);
				}
				
				else{
					iScript.Pause(false);
				}
			}
			
			// Waits one frame, so the loop lasts as long as this object.
			yield return null;
		}
	}
	
	//////////////////// Helper methods for raycast
	
	void enableDrag(RaycastHit myHit)
	{
		// Stores the enemy so releasing Fire2 can drop it. This throws if the hit collider has no
		// Enemy.
		enemy = myHit.collider.gameObject.GetComponent<Enemy>();
		enemy.grabstun = grabstunFactor;
		enemy.grabspeed = grabPower;
		enemy.timeToFullSpeed = grabTimeToFullSpeed;
		enemy.timeToStop = grabTimeToStop;
		enemy.grabTimer = 0;
		enemy.state = Enemy.State.Grabbed;
	}
	
	//////////////////// End of helper methods for raycast
	
	//////////////////// On collision functions
	
	void OnTriggerEnter(Collider otherObject)
	{
	}
	
	void OnControllerColliderHit(ControllerColliderHit otherObject)
	{	

		if(otherObject.gameObject.tag == "Enemy")
		{
			Enemy enemyScript = otherObject.gameObject.GetComponent<Enemy>();
			
			// Applies the enemy's damage, then has the enemy react to this player's collider.
			getHit(enemyScript.attackDamage);
			
			enemyScript.changeDirection(gameObject.collider);
		}
	}
	
	//////////////////// End of on collision functions
	
	public void getHit(float damage){
		// Only AverageJoe takes damage. Example: health 30 hit for 45.7 truncates to 45, leaving
		// -15, which starts DrDeath.
		if(damageimmune == damageImmune.AverageJoe)
		{
			audio.PlayOneShot(damageFX);
			
			playerHealth -= (int) damage;
			
			if(playerHealth <= 0)
			{
				StartCoroutine(DrDeath());
			}
				
			else{
				immunizeMe(immunityOnDamageLength);
			}
		}
	}
	
	/// <summary>
	/// Incapacitated is set first, so input and further damage stop for the whole respawn wait.
	/// </summary>
	IEnumerator DrDeath()
	{
		// Makes the main player incapacitated
		damageimmune = damageImmune.Incapacitated;
		
		audio.PlayOneShot(deathFX);
		
		Lives--;
		
		if(Lives <= 0)
		{
			// The achievement checks read the pack counters before they are zeroed.
			achieveScript.checkNoHealth(healthPackCount);
			achieveScript.checkNoLife(lifePackCount);
			
			lifePackCount = 0;
			healthPackCount = 0;
			
			yield return new WaitForSeconds(timeToRespawn);
			Screen.showCursor = false;
			
			// On the host platform, the final score is submitted before the result screen loads.
			KongregateAPI KongScript = GameObject.Find("KongregateAPI").GetComponent<KongregateAPI>();
			if (KongScript.IsKongregate) {
				KongScript.submitHighScore(Score);
			}
			
			Application.LoadLevel("Result_Screen");
		}
		
		else{
			yield return new WaitForSeconds(timeToRespawn);
			// Actual respawning
			
			Instantiate(transitionParticle, transform.position, Quaternion.identity);
			
			playerHealth = 100;
			
			transform.position = spawnPoint;
			
			Instantiate(transitionParticle, transform.position, Quaternion.identity);
		}
		
		// Both branches end by granting respawn immunity.
		immunizeMe(immunityOnDamageLength);
	}
	
	/// <summary>
	/// Restarts the timer and sets StarPower. Update's countdown turns it back to AverageJoe.
	/// </summary>
	void immunizeMe(float duration){
			immunityTimer = 0;
			immunityOnDamageLength = duration;
			damageimmune = damageImmune.StarPower;

	}
	
	void OnDrawGizmos()
	{
		// Editor-only marker that shows the spawn point in the scene view.
		Gizmos.DrawIcon(spawnPoint, "drspawnpoint.tiff");
	}
}
