/*
 * Drives one enemy creature on a flat x-z board. Update runs a state machine over Spawning, Free,
 * Stunned and Grabbed, and while Free it picks one of three movement styles by enemytype;
 * creaturetype separately picks scoring, attack style and effects. The trigger callbacks write the
 * shared collisiontype field, which decides whether lastPosition is refreshed and whether the body
 * turns, and they redirect, push back or pause seeking. StunMe, superSizeMe, DestroyMe and the
 * TrapMe coroutine are the public entry points and update static spawn and score counters and the
 * achievements component. Free enemies sit on the Ignore Raycast layer, so the default raycasts
 * used for sight and steering pass through them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Enemy : MonoBehaviour {

	//General
	private enemyAnimations animationScript;
	/// <summary>
	/// Playfield edges in world x (left and right) and z (lower and upper). Free enemies more than
	/// 5 units outside them are destroyed, and Spawning enemies turn Free only when strictly
	/// inside.
	/// </summary>
	public float leftBound, rightBound, upperBound, lowerBound;
	/// <summary>
	/// Update has a branch for each state except Trapped, so a trapped enemy stops moving in Update
	/// until TrapMe destroys it. Grabbed is read but never assigned in this class.
	/// </summary>
	public enum State {Spawning, Free, Stunned, Grabbed, Trapped};
	private Achievements achieveScript;
	/// <summary>
	/// enemytype picks the movement code in Update: Lizard moves in straight lines, Monkey follows
	/// vision-driven patterns and Bunny hops. creaturetype below picks scoring, attacks and
	/// effects.
	/// </summary>
	public enum enemyType {Monkey, Bunny, Lizard};
	public enemyType enemytype = enemyType.Bunny;
	
	//Lizard and Monkey
	public float enemySpeed;
	public float monkeySwaySpeed;
	/// <summary>
	/// Heading in radians in the x-z plane, measured from +x toward +z. Start draws it at random
	/// from -π to π.
	/// </summary>
	private float direction;
	/// <summary>
	/// Heading in degrees. Every turn applies yaw (-lookAngle + 90), so 0 faces +x (yaw 90) and 90
	/// faces +z (yaw 0).
	/// </summary>
	public float lookAngle;
	private float stunTimer;
	/// <summary>
	/// Divisor on stun drain while Grabbed: with grabstun 2, a 3-second stun lasts 6 seconds.
	/// </summary>
	public float grabstun;
	public float grabspeed;
	/// <summary>
	/// Grab speed ramps linearly from 0 to grabspeed over timeToFullSpeed seconds, then falls back
	/// to 0 over timeToStop seconds.
	/// </summary>
	public float timeToFullSpeed;
	public float timeToStop;
	public float grabTimer;
	private float finalSpeed;
	/// <summary>
	/// Pulling toward the reticule is skipped while the enemy is within this distance of it.
	/// </summary>
	public float shakeBuffer;
	private float distance;
	private float stuckTimer;
	/// <summary>
	/// In Engage the enemy advances when farther than this, backs off when closer than this minus
	/// 1, and holds the 1-unit band in between.
	/// </summary>
	public float monkeyGapDistance;
	/// <summary>
	/// A percentage of enemySpeed, so 50 backs away at half speed.
	/// </summary>
	public float monkeyReverseSpeedPercent;
	/// <summary>
	/// Distance swayed one way before monkeySideMove flips monkeySideMoveDirection; the
	/// displacement counter restarts at each flip.
	/// </summary>
	public float monkeySideMoveDistance;
	private bool monkeySideMoveDirection;
	private float monkeySwayDisplacement;
	/// <summary>
	/// Throws per second, fed to an accumulator: 0.5 gives one throw every 2 seconds while
	/// engaging.
	/// </summary>
	public float monkeyThrowRate;
	private float monkeyThrowTimer;
	private Transform shootStartPosition;
	
	//Bunny vars
	public float bunnyHopRate;
	/// <summary>
	/// Hops banked at bunnyHopRate per second; each finished hop spends one whole unit.
	/// </summary>
	private float hopTimer;
	public float bunnyHopDistance;
	/// <summary>
	/// Distance covered in the current hop, not a time. A hop ends when it reaches
	/// bunnyHopDistance.
	/// </summary>
	public float bunnyDistanceTimer;
	/// <summary>
	/// Direction and facing latched for the hop in progress, so a new target takes effect only from
	/// the next hop.
	/// </summary>
	private Vector3 hopDirection;
	private float hopAngle;
	
	public float dragonAttackSpeed;
	/// <summary>
	/// Starts at 1, so a dragon attacks on its first frame in range. The approach and retreat
	/// branches cap it at 1, so at most one attack is stored.
	/// </summary>
	private float dragonAttackTimer = 1;
	public float dragonGapDistance;
	
	private float moveAngle;
	private GameObject reticule;
	public GameObject Player;
	public GameObject monkeyTossObject;
	public GameObject seekerLight;
	/// <summary>
	/// Waypoints followed in Search mode, with chaseNode as the current index. This class only ever
	/// replaces the list with an empty one.
	/// </summary>
	public List <Vector3> seekPath;
	public int chaseNode;
	
	private float seekCDLength;
	private float seekCDTimer;
	/// <summary>
	/// While true, the sight checks only advance seekCDTimer; neither engaging nor starting a new
	/// search can happen.
	/// </summary>
	private bool seekRecharge;
	
	/// <summary>
	/// Seconds of accumulated sight a seeking enemy needs before it switches to Engage. The count
	/// restarts only when a new seeker light is dropped.
	/// </summary>
	public float cancelSeekAfterSight;
	private float cancelSeekTimer;
	
	//Achievement tallies
	private float dragDistanceTally;
	private int tazeTally;
	
	//Movement
	private Vector3 moveDirection;
	/// <summary>
	/// Refreshed only while collisiontype is None, so it holds the last spot before contact;
	/// bunnies snap back to it.
	/// </summary>
	private Vector3 lastPosition;
	
	public GameObject transitionParticle;
	public GameObject tractorParticle;
	
    /// <summary>
    /// Particles per second. Start overwrites the Inspector value with the rate on the
    /// tractorParticle prefab's own component.
    /// </summary>
    public float tractorParticleRate;
    private float tractorTimer;
	
	public float attackDamage;
	/// <summary>
	/// Holds the layer the enemy started on. StunMe and testDirection put it back so raycasts can
	/// hit this enemy.
	/// </summary>
	public LayerMask mask;
	public enum spawnMode {None, North, West, South, East, Corner}; 
	public spawnMode spawnmode;
	public State state = State.Free;
	public enum creatureType {Rabbit, Frill, Monkey, FrillRabbit, RabbitMonkey, MonkeyFrill, Blob, Dragon, EvilScientist}; 
	public creatureType creaturetype;
	public bool isBig = false;
	public enum monkeyPattern {Random, Engage, Search, Retreat}; 
	public monkeyPattern monkeypattern;
	
	public enum rabbitPattern {Random, Engage, Search, Retreat}; 
	public rabbitPattern rabbitpattern;
	
	//Collision enum
	public enum collisionType {None, Wall, Player, Enemy};
	/// <summary>
	/// Set by the trigger callbacks and reset to None on exit. Being a single value, it reflects
	/// only the most recent contact.
	/// </summary>
	public collisionType collisiontype;
	
	//Animations
	public enum animationType {Idle, Forward, Backward, Left, Right};
	public animationType animationtype;
	
	//Points
	public int pointValue;
	
	//For stun
	public GameObject stunFX;
	public GameObject stunFXBig;
	
	public GameObject trapFX;
	public float trapDuration;
	public Vector3 trapScale;
	public Vector3 trapBigScale;
	
	// Use this for initialization
	void Start () 
	{
		direction = Random.Range(- (Mathf.PI), (Mathf.PI));
        lastPosition = transform.position;
		// Save the starting layer, then move to Ignore Raycast. Default raycasts skip that layer,
		// so Free enemies neither block sight lines nor hit themselves with their own rays.
		mask = gameObject.layer;
		gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
		reticule = GameObject.FindWithTag("Reticule");
		Player = GameObject.FindWithTag("Player");
		
		// The rate is read from the prefab, so the prefab must carry a tractorParticle component.
		tractorParticle TractorPartScript = tractorParticle.GetComponent<tractorParticle>();
        tractorParticleRate = TractorPartScript.tractorParticleRate;
		
		animationScript = GetComponent<enemyAnimations>();
		
		// Only these three creature types get a throw origin from their model hierarchy; the
		// others leave it null.
		if (creaturetype == creatureType.Monkey) {
			shootStartPosition = transform.Find("master_cc1/root_cc1/pCube14");
		} else if (creaturetype == creatureType.EvilScientist) {
			shootStartPosition = gameObject.transform.Find("curve9/curve10/root_jt/waist_jt/rib_jt/chest_jt/r_shoulder_jt/r_elbow_jt/r_hand_jt/gunSpin_jt/stunGun1:headusOBJexport/pCube5");
		} else if (creaturetype == creatureType.MonkeyFrill) {
			shootStartPosition = gameObject.transform.Find("master_cc3/root_cc3/pCube15");
		} 
			
		// Camera.mainCamera is the older Unity accessor for the main camera, which must carry an
		// Achievements component.
		achieveScript = Camera.mainCamera.GetComponent<Achievements>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Free: movement depends on enemytype. The later branches handle Stunned, Grabbed and
		// Spawning; Trapped matches none of them.
		if (state == State.Free){
			//Self-Destructs If it goes to the far side of the map
			if (transform.position.x < leftBound-5 || transform.position.x > rightBound+5 || transform.position.z > upperBound+5 || transform.position.z < lowerBound-5)
			{
				// Unity defers Destroy to the end of the frame, so the rest of this branch still
				// runs once after this call.
				DestroyMe();
			}
			
			if (enemytype == enemyType.Lizard)
			{
				// lastPosition advances only while out of contact; every branch repeats this
				// pattern.
				if (collisiontype == collisionType.None)
			        lastPosition = transform.position;
				
				animationtype = animationType.Forward;
				
				//Lizards are simple enemies that move in a straight line, direction changes when it hits a wall or another enemy ("changeDirection"). It gets stuck at walls/enemies though
				moveDirection.x = Mathf.Cos(direction) * enemySpeed * Time.deltaTime;
				moveDirection.z = Mathf.Sin(direction) * enemySpeed * Time.deltaTime;
				lookAngle = direction*180/Mathf.PI;
				
				// While touching something the lizard keeps its old facing but still translates
				// along the new heading.
				if (collisiontype == collisionType.None)
				    transform.rotation = Quaternion.Euler(0, (-lookAngle) + 90, 0);
				
				transform.Translate(moveDirection);
			}	

			else if (enemytype == enemyType.Monkey)
			{
				if (collisiontype == collisionType.None)
			        lastPosition = transform.position;
				
				//Represents angle between spider gorilla and player
				float angleToTarget = Mathf.Atan2(Player.transform.position.z-transform.position.z, Player.transform.position.x-transform.position.x);
				Vector3 raycastVector = new Vector3(Mathf.Cos(angleToTarget), 0, Mathf.Sin(angleToTarget));
				Vector3 raycastOrigin = new Vector3 (transform.position.x, 0.5f, transform.position.z);
				RaycastHit hit;
				if (Physics.Raycast(raycastOrigin, raycastVector, out hit)){
					
					if (hit.collider.gameObject.tag == "PTrigger"){
						if (!seekRecharge){
							// Sight time must add up past cancelSeekAfterSight before engaging.
							// With 0.5, the player must be seen for just over half a second in
							// total.
							if (cancelSeekTimer > cancelSeekAfterSight){
								seekPath = new List<Vector3>();	
								monkeypattern = monkeyPattern.Engage;
							}
							else{
								cancelSeekTimer += Time.deltaTime;
							}
						}
						else{
							// The recharge flag clears on the frame after seekCDTimer reaches
							// seekCDLength, because the check comes before the increment. The
							// timer advances only on frames where the ray hits something.
							if (seekCDTimer >= seekCDLength){
								seekRecharge = false;
							}
							seekCDTimer += Time.deltaTime;
						}
					}
					else if (monkeypattern == monkeyPattern.Random || monkeypattern == monkeyPattern.Engage){
						if (!seekRecharge){
			                monkeypattern = monkeyPattern.Search;
							activateSeekerLightProtocol();
						}
						else{
							if (seekCDTimer >= seekCDLength){
								seekRecharge = false;
							}
							seekCDTimer += Time.deltaTime;
						}
					}
				}
				else{
				}
				// Random: wander along the stored heading, which changes only through
				// changeDirection on contact.
				if (monkeypattern == monkeyPattern.Random){
					if (collisiontype == collisionType.None)
			            lastPosition = transform.position;
					
			        animationtype = animationType.Forward;
					
					moveDirection.x = Mathf.Cos(direction) * enemySpeed * Time.deltaTime;
				    moveDirection.z = Mathf.Sin(direction) * enemySpeed * Time.deltaTime;
					lookAngle = direction*180/Mathf.PI;
					
					if (collisiontype == collisionType.None)
				        transform.rotation = Quaternion.Euler(0, (-lookAngle) + 90, 0);
					
					transform.Translate(moveDirection);
				}
				else if (monkeypattern == monkeyPattern.Engage){
					if (collisiontype == collisionType.None)
			            lastPosition = transform.position;
					
					// The planar distance to the player picks one of three bands relative to the
					// gap distance.
					float opY = transform.position.z - Player.transform.position.z;
					float opX = transform.position.x - Player.transform.position.x;
					
					float distance = Mathf.Sqrt(opY*opY + opX*opX);
					
					float gapDistance=0;
						
					if (creaturetype == creatureType.Dragon)
					   gapDistance = dragonGapDistance;
					else
					   gapDistance = monkeyGapDistance;
					
					//Spider gorilla will advance upon player until within threshold range
					if (distance > gapDistance){
						
						// A moving dragon recharges its attack timer, capped at 1.
						if (creaturetype == creatureType.Dragon){
					        dragonAttackTimer+=dragonAttackSpeed*Time.deltaTime;
					        if (dragonAttackTimer > 1)
						        dragonAttackTimer = 1;
						}
						
				        animationtype = animationType.Forward;
						
						direction = Mathf.Atan2(Player.transform.position.z-transform.position.z, Player.transform.position.x-transform.position.x);
				        moveDirection.x = Mathf.Cos(direction) * enemySpeed * Time.deltaTime;
				        moveDirection.z = Mathf.Sin(direction) * enemySpeed * Time.deltaTime;
						lookAngle = direction*180/Mathf.PI;
						
						if (collisiontype == collisionType.None)
					        transform.rotation = Quaternion.Euler(0, (-lookAngle) + 90, 0);
						
						transform.Translate(moveDirection);
					}
					//Spider gorilla will back up if too close
					else if (distance < gapDistance-1){
						animationtype = animationType.Backward;
						
				        monkeyBackMove();
						
						if (creaturetype == creatureType.Dragon){
					        dragonAttackTimer+=dragonAttackSpeed*Time.deltaTime;
					        if (dragonAttackTimer > 1)
						        dragonAttackTimer = 1;
						}
					}
					//Spider gorilla will move to the side within threshold
					else{
						
						// Inside the band, non-dragons strafe sideways, while dragons stop, face
						// the player and attack.
						if (creaturetype != creatureType.Dragon){
							monkeySideMove();
						}
						else{
							direction = Mathf.Atan2(Player.transform.position.z-transform.position.z, Player.transform.position.x-transform.position.x);
							lookAngle = direction*180/Mathf.PI;
							transform.rotation = Quaternion.Euler(0, (-lookAngle) + 90, 0);
							animationtype = animationType.Idle;
							dragonAttackTimer+=dragonAttackSpeed*Time.deltaTime;
							// One attack per whole unit in the accumulator. With dragonAttackSpeed
							// 0.5, a dragon in the band attacks every 2 seconds after spending its
							// stored attack.
							int dragonAttackAmount = (int)Mathf.Floor(dragonAttackTimer);
							for (int i = dragonAttackAmount; i > 0; i--){
							    dragonAttackAction();
							    dragonAttackTimer--;
							}
						}
					}
					
					// Non-dragons throw on every Engage frame, whatever the band, aimed along the
					// sight angle taken at the start of this frame.
					if (creaturetype != creatureType.Dragon){
						monkeyThrowTimer+=monkeyThrowRate*Time.deltaTime;
					    int monkeyThrowAmount = (int)Mathf.Floor(monkeyThrowTimer);
					    for (int i = monkeyThrowAmount; i > 0; i--){
						     monkeyThrowAction(angleToTarget);
						     monkeyThrowTimer--;
					    }
					}
					else{
						
					}
				}
				//Move to the targeted tile
				else if (monkeypattern == monkeyPattern.Search){
					// Search: walk to seekPath[chaseNode] and move to the next node within 0.5
					// units. After the last node, revert to Random with an empty path. An empty
					// path leaves the enemy standing still.
					if (seekPath.Count > 0){
						if (collisiontype == collisionType.None)
			                lastPosition = transform.position;
						
						animationtype = animationType.Forward;
					
						direction = Mathf.Atan2(seekPath[chaseNode].z-transform.position.z, seekPath[chaseNode].x-transform.position.x);
				        moveDirection.x = Mathf.Cos(direction) * enemySpeed * Time.deltaTime;
				        moveDirection.z = Mathf.Sin(direction) * enemySpeed * Time.deltaTime;
					
						lookAngle = direction*180/Mathf.PI;
						
						if (collisiontype == collisionType.None)
				            transform.rotation = Quaternion.Euler(0, (-lookAngle) + 90, 0);
						
						transform.Translate(moveDirection);
					
						float opY = transform.position.z - seekPath[chaseNode].z;
				        float opX = transform.position.x - seekPath[chaseNode].x;
					
				        float distance = Mathf.Sqrt(opY*opY + opX*opX);
					
						//If it has reached its targeted tile, move on to next tile
				        if (distance < 0.5f){
							if (seekPath.Count == chaseNode+1){
								monkeypattern = monkeyPattern.Random;
								seekPath = new List<Vector3>();
							}
							else{
						        chaseNode++;
							}
						}
					}
				}
				else{
					// Retreat has no movement here; an enemy in that pattern only logs each frame.
					Debug.Log("Something has to happen");
				}
			}
			else if (enemytype == enemyType.Bunny){
				if (collisiontype == collisionType.None)
			        lastPosition = transform.position;
				
			    // The bunny's sight logic below matches the Monkey branch but drives rabbitpattern
			    // instead.
			    hopTimer+=bunnyHopRate*Time.deltaTime;
				
				RaycastHit hit;
				float angleToTarget = Mathf.Atan2(Player.transform.position.z-transform.position.z, Player.transform.position.x-transform.position.x);
				Vector3 raycastVector = new Vector3(Mathf.Cos(angleToTarget), 0, Mathf.Sin(angleToTarget));
				Vector3 raycastOrigin = new Vector3 (transform.position.x, 0.5f, transform.position.z);
				
				//Detecting if the player can currently be seen
				if (Physics.Raycast(raycastOrigin, raycastVector, out hit)){
					
					//Seeing the player, starts chasing
					if (hit.collider.gameObject.tag == "PTrigger"){
						if (!seekRecharge){
							if (cancelSeekTimer > cancelSeekAfterSight){
								seekPath = new List<Vector3>();	
								rabbitpattern = rabbitPattern.Engage;
							}
							else{
								cancelSeekTimer += Time.deltaTime;
							}
						}
						else{
							if (seekCDTimer >= seekCDLength){
								seekRecharge = false;
							}
							seekCDTimer += Time.deltaTime;
						}
					}
					//Not seeing the player but because they're undetectable
					else if (rabbitpattern == rabbitPattern.Random || rabbitpattern == rabbitPattern.Engage){
						if (!seekRecharge){
			                rabbitpattern = rabbitPattern.Search;
							activateSeekerLightProtocol();
						}
						else{
							if (seekCDTimer >= seekCDLength){
								seekRecharge = false;
							}
							seekCDTimer += Time.deltaTime;
						}
					}
				}
				else{
					//Doesn't see the player, so do nothing
				}
				if (rabbitpattern == rabbitPattern.Random){
					// Unlike the Lizard and Monkey code, these bunny vectors are per-second
					// velocities. bunnyHop applies Time.deltaTime itself and receives
					// enemySpeed*Time.deltaTime as this frame's travel.
					moveDirection.x = Mathf.Cos(direction) * enemySpeed;
				    moveDirection.z = Mathf.Sin(direction) * enemySpeed;
					lookAngle = direction*180/Mathf.PI;
					
					bunnyHop(moveDirection, enemySpeed*Time.deltaTime, lookAngle);
				}
				else if (rabbitpattern == rabbitPattern.Engage){
					direction = Mathf.Atan2(Player.transform.position.z-transform.position.z, Player.transform.position.x-transform.position.x);
					moveDirection.x = Mathf.Cos(direction) * enemySpeed;
				    moveDirection.z = Mathf.Sin(direction) * enemySpeed;
					
					lookAngle = direction*180/Mathf.PI;
					
					bunnyHop(moveDirection, enemySpeed*Time.deltaTime, lookAngle);
				}
				else if (rabbitpattern == rabbitPattern.Search){
					if (seekPath.Count > 0){
						direction = Mathf.Atan2(seekPath[chaseNode].z-transform.position.z, seekPath[chaseNode].x-transform.position.x);
				        moveDirection.x = Mathf.Cos(direction) * enemySpeed;
				        moveDirection.z = Mathf.Sin(direction) * enemySpeed;
						lookAngle = direction*180/Mathf.PI;
						
						bunnyHop(moveDirection, enemySpeed*Time.deltaTime, lookAngle);
						
						float opY = transform.position.z - seekPath[chaseNode].z;
				        float opX = transform.position.x - seekPath[chaseNode].x;
					
				        float distance = Mathf.Sqrt(opY*opY + opX*opX);
					
				        if (distance < 0.5f){
							if (seekPath.Count == chaseNode+1){
								rabbitpattern = rabbitPattern.Random;
								seekPath = new List<Vector3>();
							}
							else{
						        chaseNode++;
							}
						}
					}
				}
			}
		}
		else if (state == State.Stunned) {
			if (collisiontype == collisionType.None)
			    lastPosition = transform.position;
			
			animationtype = animationType.Idle;
			
			// Counts down the duration set by StunMe. On expiry it removes the StunGlitter child,
			// turns Free and returns to Ignore Raycast.
			stunTimer -= Time.deltaTime;
			if (stunTimer < 0){
				// Relies on the StunGlitter child that StunMe attached still being present.
				Transform glitter = transform.Find("StunGlitter");
				Destroy(glitter.gameObject);
				state = State.Free;
				gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
			}
		}
		else if (state == State.Grabbed) {
			// Grabbed: the enemy is pulled toward the reticule while its stun drains more slowly.
			grabTimer += Time.deltaTime;
			
			//This gets the distance between the target's position and the reticle's position, later allowing the target to move towards the reticule
			float opY = reticule.transform.position.z - transform.position.z;
			float opX = reticule.transform.position.x - transform.position.x;
			distance = Mathf.Sqrt(opY*opY + opX*opX);
			
			//How close the target can get to the reticle
			if (distance > shakeBuffer){
			
				//This gets the angle between the target's position and the reticle's position
				moveAngle = Mathf.Atan2(reticule.transform.position.z-transform.position.z, reticule.transform.position.x-transform.position.x);
			
				// Speed ramp example with grabspeed 10, timeToFullSpeed 0.5 and timeToStop 2:
				// speed is 5 at 0.25 s, 10 at 0.5 s, 5 at 1.5 s, and clamped at 0 from 2.5 s on.
				if (grabTimer <= timeToFullSpeed){
					finalSpeed = (grabTimer/timeToFullSpeed) * grabspeed;
				}
				else{
					finalSpeed = grabspeed - grabspeed*((grabTimer-timeToFullSpeed)/timeToStop);
					if (finalSpeed < 0){
						finalSpeed = 0;
					}
				}
			
				//If NOT a wall, move the object toward the reticle
				if (collisiontype == collisionType.None){
				
				 	// Pulling happens only with no contact, so touching a wall halts the drag.
				 	lastPosition = transform.position;
				 	moveDirection.x = Mathf.Cos(moveAngle) * finalSpeed*Time.deltaTime;
				 	moveDirection.z = Mathf.Sin(moveAngle) * finalSpeed*Time.deltaTime;
					
					//Tally the dragged distance for achievements
					opY = (transform.position.z + moveDirection.z) - transform.position.z;
					opX = (transform.position.x + moveDirection.x) - transform.position.x;
					float dragStep = Mathf.Sqrt(opY*opY + opX*opX);
					dragDistanceTally += dragStep;
					if (dragStep > 0){
						achieveScript.setMaxDrag((int)Mathf.Floor(dragDistanceTally));
						achieveScript.addTotalDrag(dragStep);
					}
					
				 	transform.Translate(moveDirection);
				}
			}
			
			//Countdown for stun timer, changes status of target to "Free" when the stun timer is up
			stunTimer -= Time.deltaTime/grabstun;
			if (stunTimer < 0){
				Transform glitter = transform.Find("StunGlitter");
				Destroy(glitter.gameObject);
				state = State.Free;
				gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
			}
			
			//The particle that flows from the stungun to the creature that is being grabbed by it
		    tractorTimer+=tractorParticleRate*Time.deltaTime;
            // Same accumulator as the throws: a rate of 20 spawns one particle about every 0.05 s,
            // and leftover fractions carry over to the next frame.
            int tractorParticleAmount = (int)Mathf.Floor(tractorTimer);
            for (int i = tractorParticleAmount; i > 0; i--){
                 createTractorParticle();
                 tractorTimer--;
            }
		}
		//Creature spawned above board, moves part of the way down, then stops
		else if (state == State.Spawning){
			if (collisiontype == collisionType.None)
			    lastPosition = transform.position;
			
			//Spawning behavior
			if (spawnmode == spawnMode.North){
				transform.Translate(-Vector3.forward*enemySpeed*Time.deltaTime);
				lookAngle = Mathf.Atan2((transform.position.z-1)-transform.position.z, 0)*180/Mathf.PI;
				
				animationtype = animationType.Forward;
			}
			else if (spawnmode == spawnMode.West){
				transform.Translate(Vector3.right*enemySpeed*Time.deltaTime);
				lookAngle = Mathf.Atan2(0, (transform.position.x+1)-transform.position.x)*180/Mathf.PI;
				
				animationtype = animationType.Forward;
			}
			else if (spawnmode == spawnMode.South){
				transform.Translate(Vector3.forward*enemySpeed*Time.deltaTime);
				lookAngle = Mathf.Atan2((transform.position.z+1)-transform.position.z, 0)*180/Mathf.PI;
				
				animationtype = animationType.Forward;
			}
			else if (spawnmode == spawnMode.East){
				transform.Translate(-Vector3.right*enemySpeed*Time.deltaTime);
				lookAngle = Mathf.Atan2(0, (transform.position.x-1)-transform.position.x)*180/Mathf.PI;
				
				animationtype = animationType.Forward;
			}
			else if (spawnmode == spawnMode.Corner)
				transform.Translate(Vector3.down*(enemySpeed*3)*Time.deltaTime);
			
			transform.rotation = Quaternion.Euler(0, (-lookAngle) + 90, 0);
			//Once above ground, then move normally as a "Free" enemy
			if (collisiontype == collisionType.None)
			{
				// Turns Free only when out of contact, strictly inside all four bounds and at or
				// below y 0; y is then snapped to exactly 0.
				if(transform.position.x < rightBound){
					if(transform.position.x > leftBound){
						if(transform.position.z > lowerBound){
							if(transform.position.z < upperBound){
								if(transform.position.y <= 0)
								{
									transform.position = new Vector3(transform.position.x, 0, transform.position.z);
									state = State.Free;
									spawnmode = spawnMode.None;
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Moves one hop at a time. While hopTimer holds a whole hop, the bunny travels along the
	/// latched hopDirection and adds hopdistance to bunnyDistanceTimer; reaching bunnyHopDistance
	/// spends the hop and latches mDirection and faceTo for the next one. Example: enemySpeed 4 and
	/// bunnyHopDistance 2 make each hop last 0.5 s and cover 2 units.
	/// </summary>
	private void bunnyHop(Vector3 mDirection, float hopdistance, float faceTo){
		int bunnyHopAmount = (int)Mathf.Floor(hopTimer);
		
		if (bunnyHopAmount >= 1){
			
			if (collisiontype == collisionType.None){
			    lastPosition = transform.position;
				transform.rotation = Quaternion.Euler(0, (-hopAngle) + 90, 0);
			}
			bunnyDistanceTimer+=hopdistance;
				
			animationtype = animationType.Forward;
				
			transform.Translate(hopDirection*Time.deltaTime);
				
			if (bunnyDistanceTimer >= bunnyHopDistance){
				hopTimer--;
				bunnyDistanceTimer = 0;
					
				hopDirection = mDirection;
				hopAngle = faceTo;
			}
			
			// Any contact during a hop drops all banked hops, so the bunny idles until hopTimer
			// refills to 1.
			if (collisiontype != collisionType.None){
				hopTimer = 0;
			}
		}
		else{
			// Idle between hops: snap back to the last contact-free spot if touching something,
			// and keep the next hop's target current.
			animationtype = animationType.Idle;
			if (collisiontype != collisionType.None)
				transform.position = lastPosition;
			bunnyDistanceTimer = 0;
					
			hopDirection = mDirection;
			hopAngle = faceTo;
		}
	}
	
	/// <summary>
	/// Faces the player while moving straight away at monkeyReverseSpeedPercent of enemySpeed. A
	/// wall within 1.5 units behind turns the retreat into a sidestep.
	/// </summary>
	private void monkeyBackMove(){
		if (collisiontype == collisionType.None)
			    lastPosition = transform.position;
					
		direction = Mathf.Atan2(Player.transform.position.z-transform.position.z, Player.transform.position.x-transform.position.x);
				
		moveDirection.x = Mathf.Cos(direction - Mathf.PI) * enemySpeed * (monkeyReverseSpeedPercent/100) * Time.deltaTime;
	    moveDirection.z = Mathf.Sin(direction - Mathf.PI) * enemySpeed * (monkeyReverseSpeedPercent/100) * Time.deltaTime;
		lookAngle = direction*180/Mathf.PI;
					
		transform.rotation = Quaternion.Euler(0, (-lookAngle) + 90, 0);
					
		Vector3 raycastVector = new Vector3(Mathf.Cos(direction - Mathf.PI), 0, Mathf.Sin(direction - Mathf.PI));
		Vector3 raycastOrigin = new Vector3 (transform.position.x, 0.5f, transform.position.z);
					
		RaycastHit hit;
		// Any hit other than a wall within 1.5 units stops the retreat for this frame with no
		// movement.
		if (Physics.Raycast(raycastOrigin, raycastVector, out hit, 1.5f)){
			if (hit.collider.gameObject.tag == "Wall"){
				monkeySideMove();
			}
		}
		else{
			transform.Translate(moveDirection);
		}
	}
	
	/// <summary>
	/// Strafes at right angles to the line to the player at monkeySwaySpeed. It flips sides after
	/// monkeySideMoveDistance, or when a wall or enemy lies within 2 units on that side.
	/// </summary>
	private void monkeySideMove(){
				
		direction = Mathf.Atan2(Player.transform.position.z-transform.position.z, Player.transform.position.x-transform.position.x);
		lookAngle = direction*180/Mathf.PI;
		transform.rotation = Quaternion.Euler(0, (-lookAngle) + 90, 0);
				
		if (!monkeySideMoveDirection){
		    // A quarter turn one way or the other, chosen by monkeySideMoveDirection.
		    direction-=.5f*Mathf.PI;
		}
		else{
			direction+=.5f*Mathf.PI;
		}
		if (collisiontype == collisionType.None)
			    lastPosition = transform.position;
		moveDirection.x = Mathf.Cos(direction) * monkeySwaySpeed * Time.deltaTime;
		moveDirection.z = Mathf.Sin(direction) * monkeySwaySpeed * Time.deltaTime;
				
		Vector3 raycastVector = new Vector3(Mathf.Cos(direction), 0, Mathf.Sin(direction));
		Vector3 raycastOrigin = new Vector3 (transform.position.x, 0.5f, transform.position.z);
		
		RaycastHit hit;
		// A blocked side flips the direction without moving this frame; a hit with any other tag
		// also stops the move but does not flip.
		if (Physics.Raycast(raycastOrigin, raycastVector, out hit, 2)){
			if (hit.collider.gameObject.tag == "Wall" || hit.collider.gameObject.tag == "Enemy"){
				if (!monkeySideMoveDirection){
				    monkeySwayDisplacement = 0;
				    monkeySideMoveDirection = true;
				}
				else{
					monkeySwayDisplacement = 0;
				    monkeySideMoveDirection = false;
				}
			}
		}
		else{
			// The strafe heading is a quarter turn from the facing, so zAngle comes out at 90 and
			// the first test picks Left when the strafe angle exceeds the facing angle.
			float zAngle = Mathf.Abs(lookAngle - (direction*180/Mathf.PI));
			if (zAngle > 45 && zAngle < 135){
			    if (((direction*180)/Mathf.PI) > lookAngle)
					animationtype = animationType.Left;
				else
					animationtype = animationType.Right;
			}
		    else if (((direction*180)/Mathf.PI) < lookAngle)
			    animationtype = animationType.Left;
		    else 
			    animationtype = animationType.Right;
			
			transform.Translate(moveDirection);
			// Distance swayed so far on this side, compared with monkeySideMoveDistance.
			monkeySwayDisplacement += monkeySwaySpeed * Time.deltaTime;
			if (monkeySwayDisplacement >= monkeySideMoveDistance){
				if (!monkeySideMoveDirection){
				    monkeySwayDisplacement = 0;
				    monkeySideMoveDirection = true;
				}
				else{
					monkeySwayDisplacement = 0;
				    monkeySideMoveDirection = false;
				}
			}
		}
	}
	
	//Changes Status of target to Stunned, used by Taze when enemy detected in cone
	public void StunMe(float duration) {
		// Puts the enemy into Stunned for duration seconds and attaches a stun effect named
		// StunGlitter, the large one when isBig. It then reports how many Enemy-tagged objects are
		// stunned now, counting this one because state is set first; every such object must carry
		// an Enemy component.
		state = State.Stunned;
		stunTimer = duration;
		
		// Back on its original layer, so sight, push and direction raycasts can hit the stunned
		// enemy.
		gameObject.layer = mask;
		
		if (!isBig){
		    GameObject killMarkers = (GameObject)Instantiate(stunFX, transform.position, Quaternion.identity);
			killMarkers.transform.parent = this.transform;
			killMarkers.name = "StunGlitter";
		}
		else{
			GameObject killMarkers = (GameObject)Instantiate(stunFXBig, transform.position, Quaternion.identity);
			killMarkers.transform.parent = this.transform;
			killMarkers.name = "StunGlitter";
		}
		
		// Per-enemy count of stuns, reported as a maximum.
		tazeTally++;
			
		achieveScript.setMaxStun(tazeTally);
		int simulStunned = 0;
		GameObject[] enemyArray = GameObject.FindGameObjectsWithTag("Enemy");
			
		Enemy enemyScript;
		foreach (GameObject NMEY in enemyArray){
			enemyScript = NMEY.GetComponent<Enemy>();
			if (enemyScript.state == State .Stunned){
				simulStunned++;
			}	
		}
			
		achieveScript.setSimulStun(simulStunned);
	}
	
	//Target is destroyed and frees up a spawn slot
	public void DestroyMe(){
		// Each removal path lowers AnimalSpawner.currentSpawnAmount once; TrapMe does its own
		// decrement instead of calling this.
		AnimalSpawner.currentSpawnAmount--;
		Destroy(gameObject);
	}
	
	//Target becomes trapped
	//Plays the trap effect, gives points, and finally self-destructs after a length of time
	public IEnumerator TrapMe(){
		//Define Object State as Trapped
		state = State.Trapped;

		
		//Get Point Value
		pointValue = getPointValue(creaturetype);
		//Increment Score
		DrController.Score += pointValue;
		// TrapMe is an iterator, so it runs only through StartCoroutine. By this point it has set
		// Trapped, which Update has no branch for, and added the points from getPointValue, which
		// also logs the capture.
		achieveScript.setMaxScore(DrController.Score);
		
		// Per-type capture tallies split by size, keyed on creaturetype, not enemytype.
		if (creaturetype == creatureType.Frill){
			if (!isBig)
		        DrController.trappedFrill++;
		    else
			    DrController.trappedFrillBig++;
		}
		else if (creaturetype == creatureType.Rabbit){
			if (!isBig)
		        DrController.trappedRabbit++;
		    else
			    DrController.trappedRabbitBig++;
		}
		else if (creaturetype == creatureType.Monkey){
			if (!isBig)
		        DrController.trappedMonkey++;
		    else
			    DrController.trappedMonkeyBig++;
		}
		else if (creaturetype == creatureType.Blob){
			if (!isBig)
		        DrController.trappedBlob++;
		    else
			    DrController.trappedBlobBig++;	
		}
		else if (creaturetype == creatureType.Dragon){
			if (!isBig)
		        DrController.trappedDragon++;
		    else
			    DrController.trappedDragonBig++;
		}
		else if (creaturetype == creatureType.EvilScientist){
			if (!isBig)
		        DrController.trappedEvilScientist++;
		    else
			    DrController.trappedEvilScientistBig++;
		}
		else if (creaturetype == creatureType.FrillRabbit){
			if (!isBig)
		        DrController.trappedFrillRabbit++;
		    else
			    DrController.trappedFrillRabbitBig++;
		}
		else if (creaturetype == creatureType.MonkeyFrill){
			if (!isBig)
		        DrController.trappedMonkeyFrill++;
		    else
			    DrController.trappedMonkeyFrillBig++;
		}
		else if (creaturetype == creatureType.RabbitMonkey){
			if (!isBig)
		        DrController.trappedRabbitMonkey++;
		    else
			    DrController.trappedRabbitMonkeyBig++;
		}
		
		// The trap effect is parented to the enemy and scaled by isBig.
		GameObject activeTrap = (GameObject)Instantiate(trapFX, transform.position, Quaternion.identity);
		
		activeTrap.transform.parent = transform;
		if (isBig)
			activeTrap.transform.localScale = trapBigScale;
		else
		    activeTrap.transform.localScale = trapScale;
		
		//Self Destruct
		yield return new WaitForSeconds(trapDuration);
		
		// After the wait, release the spawn slot, clear the player's contact flag directly, and
		// spawn the transition effect.
		AnimalSpawner.currentSpawnAmount--;
		DrController player = Player.GetComponent<DrController>();
		player.enemyCollision = false;
		Instantiate(transitionParticle, transform.position, Quaternion.identity);
		
		// Submits the running score through the API component on the object found by name, when
		// that component reports it is active.
		KongregateAPI KongScript = GameObject.Find("KongregateAPI").GetComponent<KongregateAPI>();
		if (KongScript.IsKongregate){
            KongScript.submitHighScore(DrController.Score);
		}
		
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Classifies the contact by tag into collisiontype and, unless still spawning, reacts: walls
	/// and enemies redirect, and the player trigger takes damage from a Free enemy.
	/// </summary>
	void OnTriggerEnter(Collider otherObject) { 
		if (otherObject.tag == "Wall") {
			collisiontype = collisionType.Wall;
			
			if (state != State.Spawning){
			    // Reads as (Monkey and Search) or (Monkey and Engage): such a monkey pauses
			    // seeking for 0.5 s before turning.
			    if (enemytype == enemyType.Monkey && monkeypattern == monkeyPattern.Search || enemytype == enemyType.Monkey && monkeypattern == monkeyPattern.Engage){
    			    pauseSeekForLength(0.5f);
					changeDirection(otherObject);
				}
				else if (enemytype == enemyType.Bunny){
					// Setting the distance to a full hop ends the current hop on the next bunnyHop
					// call, and the bunny snaps back to its last contact-free spot.
					bunnyDistanceTimer = bunnyHopDistance;
					transform.position = lastPosition;
					changeDirection(otherObject);
				}
				else{
					changeDirection(otherObject);
				}
			}
			
			
		}
		else if (otherObject.tag == "PTrigger"){
			collisiontype = collisionType.Player;
			
			if (state != State.Spawning){
				if (enemytype == enemyType.Bunny){
					bunnyDistanceTimer = bunnyHopDistance;
				}
				//Damage Player
				DrController player = Player.GetComponent<DrController>();
			        // Only a Free enemy deals contact damage.
			        if (state == State.Free){
				    player.getHit(attackDamage);
			    }
			
			    player.enemyCollision = true;
					
				// Dragons keep their heading on contact with the player.
				if (creaturetype != creatureType.Dragon){
					changeDirection(otherObject);
				}
				
			}
		}
		else if (otherObject.tag == "Enemy") {
			collisiontype = collisionType.Enemy;
			
			if (state != State.Spawning){
				changeDirection(otherObject);
			}
		}
	}
	
	/// <summary>
	/// Runs while contact lasts, adding push-back away from the other collider plus the unsticker's
	/// growing shove.
	/// </summary>
	void OnTriggerStay(Collider otherObject) { 
		if (otherObject.tag == "Wall") {
			
			collisiontype = collisionType.Wall;
			
			if (state != State.Spawning){
				
				if (enemytype == enemyType.Monkey && monkeypattern == monkeyPattern.Search || enemytype == enemyType.Monkey && monkeypattern == monkeyPattern.Engage){
    			    pauseSeekForLength(0.5f);
					changeDirection(otherObject);
				}
			    else if (enemytype == enemyType.Bunny){
					// A bunny against a wall is pushed 0.3 units away, then also gets the shared
					// 0.1 push below.
					bunnyDistanceTimer = 0;
					forcePush(otherObject, 0.3f);
				}
				else{
					changeDirection(otherObject);
				}
				
				forcePush(otherObject, 0.1f);
		    unsticker(Time.deltaTime, otherObject);
			}
		}
		if (otherObject.tag == "Enemy") {
			
			collisiontype = collisionType.Enemy;
			
			if (state != State.Spawning){
			
				// monkeypattern is checked without testing enemytype, so any enemy whose
				// monkeypattern is Search or Engage pauses.
				if (monkeypattern == monkeyPattern.Search || monkeypattern == monkeyPattern.Engage)
    			    pauseSeekForLength(0.5f);
			    
				if (enemytype == enemyType.Bunny && rabbitpattern == rabbitPattern.Search || enemytype == enemyType.Bunny && rabbitpattern == rabbitPattern.Engage){
    			    pauseSeekForLength(1);
				}
				
				changeDirection(otherObject);
		        unsticker(Time.deltaTime, otherObject);
			}
		}
		if (otherObject.tag == "PTrigger") {
			
			collisiontype = collisionType.Player;
			
			if (state != State.Spawning){
				
				DrController player = Player.GetComponent<DrController>();
			   // Damage repeats on every stay call while a Free enemy touches the player.
			   if (state == State.Free){
				    player.getHit(attackDamage);
			    }
			    
				
				// Overwritten to Enemy, so the forcePush below also refreshes lastPosition.
				collisiontype = collisionType.Enemy;
				
				if (enemytype == enemyType.Bunny){
					bunnyDistanceTimer = bunnyDistanceTimer + Time.deltaTime;
    			    pauseSeekForLength(0.5f);
					changeDirection(otherObject);
				}
				
				forcePush(otherObject, 0.1f);
			}
		}
	}
	
	/// <summary>
	/// Leaving a wall, an enemy or the player trigger clears collisiontype and the stuck timer.
	/// </summary>
	void OnTriggerExit(Collider otherObject) {
        if (otherObject.tag == "Wall" || otherObject.tag == "Enemy")
		{
			stuckTimer = 0;
			collisiontype = collisionType.None;
		}
		else if (otherObject.tag == "PTrigger")
		{
			stuckTimer = 0;
			collisiontype = collisionType.None;
			DrController player = Player.GetComponent<DrController>();
			player.enemyCollision = false;
		}
	}
	
	/// <summary>
	/// After a second of unbroken contact, pushes away by stuckTimer/3 on each call: about 0.33
	/// units at 1 s and 0.5 at 1.5 s.
	/// </summary>
	private void unsticker(float addedTime, Collider otherObject){
		stuckTimer += addedTime;
		
		if (stuckTimer >= 1){
			forcePush(otherObject, stuckTimer/3);
		}
	}
	
	/// <summary>
	/// Shoves directly away from the other collider's centre by magnitude units, not scaled by
	/// frame time, and only if testPushDirection finds that way clear.
	/// </summary>
	private void forcePush(Collider otherObject, float magnitude){
		float angleToTarget = Mathf.Atan2(otherObject.gameObject.transform.position.z-transform.position.z, otherObject.gameObject.transform.position.x-transform.position.x);
		angleToTarget -= Mathf.PI;
		Vector3 forceMove;
		forceMove = new Vector3();
		forceMove.x = Mathf.Cos(angleToTarget) * magnitude;
		forceMove.z = Mathf.Sin(angleToTarget) * magnitude;
		
		if (testPushDirection(angleToTarget)){
			transform.Translate(forceMove);
		}
		
		if (collisiontype == collisionType.Enemy)
			    lastPosition = transform.position;
	}
	
	/// <summary>
	/// Blocked only by a wall, an enemy or a player trigger within 1 unit; any other hit, or no
	/// hit, counts as clear. Free enemies on Ignore Raycast never block.
	/// </summary>
	private bool testPushDirection(float testdir){
		Vector3 raycastVector = new Vector3(Mathf.Cos(testdir), 0, Mathf.Sin(testdir));
		Vector3 raycastOrigin = new Vector3 (transform.position.x, 0.5f, transform.position.z);
		RaycastHit hit;
		if (Physics.Raycast(raycastOrigin, raycastVector, out hit, 1)){
			if (hit.collider.gameObject.tag == "Wall" || hit.collider.gameObject.tag == "Enemy" || hit.collider.gameObject.tag == "PTrigger"){
				return false;
			}
			return true;
		}
		return true;
	}
	
	/// <summary>
	/// Hands a random heading from -π to π to testDirection, which retries until the ray in that
	/// direction does not meet the touched collider first.
	/// </summary>
	public void changeDirection(Collider otherObject)
	{
        testDirection(otherObject, Random.Range((- (Mathf.PI)), (Mathf.PI)));
	}
	
	private void testDirection(Collider otherObject, float testdir)
	{
		// For an enemy, its original layer is restored for the ray and its saved layer is put back
		// afterwards. Nested retries restore what they saw, and the outermost call restores the
		// first layer.
		LayerMask x = LayerMask.NameToLayer("Ignore Raycast");
		if (otherObject.gameObject.tag == "Enemy")
		{
		    Enemy otherEnemyScript = otherObject.gameObject.GetComponent<Enemy>();
		    x = otherObject.gameObject.layer;
		    otherObject.gameObject.layer = otherEnemyScript.mask;
		}
		
		
		Vector3 raycastVector = new Vector3(Mathf.Cos(testdir), 0, Mathf.Sin(testdir));
		Vector3 raycastOrigin = new Vector3 (transform.position.x, 0.5f, transform.position.z);
		RaycastHit hit;
		// The heading is accepted when the 20-unit ray meets nothing, or meets something else
		// first.
		if (Physics.Raycast(raycastOrigin, raycastVector, out hit, 20)){
			if (hit.collider == otherObject) {
                changeDirection(otherObject);
            } else {
                direction = testdir;
			}
		}
		else {
			direction = testdir;
		}
		if (otherObject.gameObject.tag == "Enemy")
		{
		    otherObject.gameObject.layer = x;
		}
	}
	
	
	/// <summary>
	/// Drops a seeker light at the enemy's spot at height 0.5 and gives it the player and this
	/// enemy. Resetting cancelSeekTimer means fresh sight time is needed before engaging again.
	/// </summary>
	private void activateSeekerLightProtocol(){
		cancelSeekTimer = 0;
		Vector3 dropWhere = new Vector3(transform.position.x, 0.5f, transform.position.z);
		GameObject lightObject = (GameObject)Instantiate(seekerLight, dropWhere, Quaternion.identity);
		seekerLightProtocol seekerScript = lightObject.GetComponent<seekerLightProtocol>();
		lightObject.transform.position = dropWhere;
		seekerScript.Player = Player;
		seekerScript.Monkey = gameObject;
	}
	
	/// <summary>
	/// Extinguishes whichever Seeker-tagged object the search returns, which need not be this
	/// enemy's own.
	/// </summary>
	private void destroySeeker(){
		GameObject lightObject = GameObject.FindGameObjectWithTag("Seeker");
		seekerLightProtocol seekerScript = lightObject.GetComponent<seekerLightProtocol>();
		seekerScript.Extinguish();
	}
	
	/// <summary>
	/// Starts a seek cooldown of cdlength seconds, sets both pattern fields to Random and empties
	/// the path. The cooldown counts only on frames where the sight ray hits something.
	/// </summary>
	private void pauseSeekForLength(float cdlength){
		seekCDTimer = 0;
		seekRecharge = true;
		seekCDLength = cdlength;
		monkeypattern = monkeyPattern.Random;
		rabbitpattern = rabbitPattern.Random;
		seekPath = new List<Vector3>();
	}
	
	/// <summary>
	/// Plays the attack animation for Monkey, MonkeyFrill or EvilScientist, then launches a
	/// projectile from the enemy's position at height 0.5, along playerAngle in radians, carrying
	/// this enemy's damage.
	/// </summary>
	private void monkeyThrowAction(float playerAngle){
		Vector3 shootStart;
		shootStart = new Vector3();
		if (creaturetype == creatureType.Monkey || creaturetype == creatureType.MonkeyFrill){
		    animationScript.monkeyAttackAnimation();
		    shootStart = shootStartPosition.position;
		}
		else if (creaturetype == creatureType.EvilScientist){
			animationScript.evilAttackAnimation();
			shootStart = shootStartPosition.position;
		}
		else{
			
		}
		shootStart = new Vector3 (transform.position.x, 0.5f, transform.position.z);
		
		GameObject monkeyTossInstance = (GameObject)Instantiate(monkeyTossObject, shootStart, Quaternion.identity);
		// Keeps the projectile from colliding with the thrower's root collider.
		Physics.IgnoreCollision(monkeyTossInstance.collider, transform.root.collider);

		monkeyProjectile monkeyTossScript = monkeyTossInstance.GetComponent<monkeyProjectile>();
		monkeyTossScript.direction = playerAngle;
		monkeyTossScript.attackDamage = attackDamage;
		monkeyTossScript.Player = Player;
	}
	
	/// <summary>
	/// Dragon hits land directly on the player, with no projectile.
	/// </summary>
	private void dragonAttackAction(){
		DrController player = Player.GetComponent<DrController>();
			       
		player.getHit(attackDamage);
			 
		animationScript.dragonAttackAnimation();
	}
	
	/// <summary>
	/// Fetches the achievements component itself, so it also works before Start has run. Each call
	/// doubles the current scale.
	/// </summary>
	public void superSizeMe(){
		achieveScript = Camera.mainCamera.GetComponent<Achievements>();
		achieveScript.madeLarge();
		isBig = true;
		transform.localScale = transform.localScale*2;
	}
	
	/// <summary>
	/// Each of the nine creature types has a branch, and big versions score 2.5 times the small
	/// one: Rabbit 10 to 25, EvilScientist 360 to 900. Each branch also records the capture.
	/// </summary>
	private int getPointValue(creatureType thisThing){
        int pointValue = 0;
        if (thisThing == creatureType.Rabbit)
		{
			if (!isBig){
				pointValue = 10;
				achieveScript.addCapture("Trapped Rabbit");
			}
			else{
				pointValue = 25;
				achieveScript.addCapture("Trapped Rabbit Big");
			}
		}
        else if (thisThing == creatureType.Frill)
		{
			if (!isBig){
				pointValue = 20;
				achieveScript.addCapture("Trapped Frill");
			}
			else{
				pointValue = 50;
				achieveScript.addCapture("Trapped Frill Big");
			}
		}
        else if (thisThing == creatureType.Monkey)
		{
			if (!isBig){
				pointValue = 30;
				achieveScript.addCapture("Trapped Monkey");
			}
			else{
				pointValue = 75;
				achieveScript.addCapture("Trapped Monkey Big");
			}
		}
		else if (thisThing == creatureType.FrillRabbit)
		{
			if (!isBig){
				pointValue = 60;
				achieveScript.addCapture("Trapped FrillRabbit");
			}
			else{
				pointValue = 150;
				achieveScript.addCapture("Trapped FrillRabbit Big");
			}
		}
		else if (thisThing == creatureType.RabbitMonkey)
		{
			if (!isBig){
				pointValue = 80;
				achieveScript.addCapture("Trapped RabbitMonkey");
			}
			else{
				pointValue = 200;
				achieveScript.addCapture("Trapped RabbitMonkey Big");
			}
		}
		else if (thisThing == creatureType.MonkeyFrill)
		{
			if (!isBig){
				pointValue = 100;
				achieveScript.addCapture("Trapped MonkeyFrill");
			}
			else{
				pointValue = 250;
				achieveScript.addCapture("Trapped MonkeyFrill Big");
			}
		}
		else if (thisThing == creatureType.Blob)
		{
			if (!isBig){
				pointValue = 280;
				achieveScript.addCapture("Trapped Blob");
			}
			else{
				pointValue = 700;
				achieveScript.addCapture("Trapped Blob Big");
			}
		}
		else if (thisThing == creatureType.Dragon)
		{
			if (!isBig){
				pointValue = 320;
				achieveScript.addCapture("Trapped Dragon");
			}
			else{
				pointValue = 800;
				achieveScript.addCapture("Trapped Dragon Big");
			}
		}
		else if (thisThing == creatureType.EvilScientist)
		{
			if (!isBig){
				pointValue = 360;
				achieveScript.addCapture("Trapped EvilScientist");
			}
			else{
				pointValue = 900;
				achieveScript.addCapture("Trapped EvilScientist Big");
			}
		}
        return pointValue;
		
    }
	
	/// <summary>
	/// Spawns a particle at the first active object named pCube5 in the scene and tells it which
	/// enemy it belongs to.
	/// </summary>
	private void createTractorParticle()
	{
		Vector3 instantiateParticlePosition = GameObject.Find("pCube5").transform.position;
		GameObject tractorInstance = (GameObject)Instantiate(tractorParticle, instantiateParticlePosition, Quaternion.identity);
		tractorParticle tractorInstanceScript = tractorInstance.GetComponent<tractorParticle>();
		tractorInstanceScript.enemy = gameObject;
	}
	
	/// <summary>
	/// In the editor, draws a cyan sphere of radius 0.3 at each node of the current seek path.
	/// </summary>
	void OnDrawGizmos(){
		Gizmos.color = Color.cyan;
		if(seekPath.Count>0){
			foreach(Vector3 node in seekPath){
				Gizmos.DrawSphere(node, 0.3F);
			}
		}
	}

} // end class
