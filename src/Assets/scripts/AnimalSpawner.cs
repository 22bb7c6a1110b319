using UnityEngine;

/// <summary>
/// Spawns one animal every spawnRate seconds while the shared count is below this spawner's
/// MaxSpawn. The timer does not run while Interface.isPaused is set.
/// </summary>
public class AnimalSpawner : MonoBehaviour {
	public float spawnRate; //the rate of spawn
	public int MaxSpawn; //The max spawn amonut allowed at once
	/// <summary>
	/// Static, so every spawner shares one count. Bomb also lowers it for each critter it takes in
	/// and raises it for each creature it makes.
	/// </summary>
	public static int currentSpawnAmount = 0; //keep track of current smapn amount - Is Static to keep all instances synced if nessessary.
	private float spawnTimer; //used to keep track of time
	public Vector3 doorNorth, doorWest, doorSouth, doorEast,corner1,corner2,corner3,corner4; //these are our spawn slots
	public GameObject Monkey, Lizard, Rabbit, TheSpawn; //game object prefabs and Spawn object to use as proc from above
	//difficulty addition as levels progress
	public float monkeyThrowAddPerStage,lizardSpeedAddPerStage,bunnyHopAddPerStage,dragonSpeedAddPerStage;
	//animal spawn probabilities
	private float mSpawn=33;
	/// <summary>
	/// Weights for a roll of 0 to 100. A roll up to lSpawn gives a lizard, a roll up to
	/// lSpawn+rSpawn gives a rabbit, and any roll above that gives a monkey. Each pick takes 10
	/// from its own weight and adds 5 to each of the other two, so the three always sum to 99.
	/// </summary>
	private float lSpawn=33;
	private float rSpawn=33;

	// Use this for initialization
	private void Start () {
		// The static count outlives a scene load, so it is reset here.
		currentSpawnAmount = 0;
		}
	
	// Update is called once per frame
	private void Update () {
		if(!Interface.isPaused){
		spawnTimer += Time.deltaTime;
		
		if(spawnTimer >= spawnRate && currentSpawnAmount < MaxSpawn){

			// The integer Random.Range excludes its maximum, so the slot is 1 to 8 and the roll is
			// 0 to 100.
			spawnAnimal(Random.Range(1,9),Random.Range(0,101));
			currentSpawnAmount++;
			// The timer is reset only when a spawn happens. While the count is full the timer
			// keeps running, so the next animal appears on the first frame a slot frees.
			spawnTimer = 0;
			}
		}
	}

	//functions
	private void spawnAnimal(int spawnSlot, int spawnType){
		//spawn animal handler
		if(spawnType <= lSpawn){
			TheSpawn=Lizard;
			// Example from the start: after a lizard, lSpawn is 23 and rSpawn is 38, so a roll of
			// 0–23 gives a lizard, 24–61 a rabbit and 62–100 a monkey.
			lSpawn -= 10;
			rSpawn += 5;
			mSpawn += 5;
		}
		else if(spawnType > lSpawn && spawnType <= (rSpawn+lSpawn)){
			TheSpawn=Rabbit;
			rSpawn -= 10;
			lSpawn += 5;
			mSpawn += 5;
		}
		else if(spawnType > (rSpawn+lSpawn)){
			TheSpawn=Monkey;
			mSpawn -= 10;
			rSpawn += 5;
			lSpawn += 5;
		}

		// Slots 1 to 4 are the doors and 5 to 8 are the corners. Every corner spawn gets the same
		// Corner mode, whichever corner it is.
		if(spawnSlot==1){
			//this is the north door

			GameObject tempSpawn = (GameObject)Instantiate(TheSpawn,doorNorth,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			TSpawnScript.state=Enemy.State.Spawning;
			TSpawnScript.spawnmode=Enemy.spawnMode.North;
			difficultyAdjust(TSpawnScript);
		}

		else if(spawnSlot==2){
			//this is the West door

			GameObject tempSpawn = (GameObject)Instantiate(TheSpawn,doorWest,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			TSpawnScript.state=Enemy.State.Spawning;
			TSpawnScript.spawnmode=Enemy.spawnMode.West;
			difficultyAdjust(TSpawnScript);
		}
		
		else if(spawnSlot==3){
			//this is the South door

			GameObject tempSpawn = (GameObject)Instantiate(TheSpawn,doorSouth,Quaternion.identity);
			Enemy TSpawnScript= tempSpawn.GetComponent<Enemy>();
			TSpawnScript.state=Enemy.State.Spawning;
			TSpawnScript.spawnmode=Enemy.spawnMode.South;
			difficultyAdjust(TSpawnScript);
		}
		
		else if(spawnSlot==4){
			//this is the East door
			GameObject tempSpawn = (GameObject)Instantiate(TheSpawn,doorEast,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			TSpawnScript.state=Enemy.State.Spawning;
			TSpawnScript.spawnmode=Enemy.spawnMode.East;
			difficultyAdjust(TSpawnScript);
		}

		else if(spawnSlot==5){
			GameObject tempSpawn = (GameObject)Instantiate(TheSpawn,corner1,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			TSpawnScript.state=Enemy.State.Spawning;
			TSpawnScript.spawnmode=Enemy.spawnMode.Corner;
			difficultyAdjust(TSpawnScript);
		}
		else if(spawnSlot==6){
			GameObject tempSpawn = (GameObject)Instantiate(TheSpawn,corner2,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			TSpawnScript.state=Enemy.State.Spawning;
			TSpawnScript.spawnmode=Enemy.spawnMode.Corner;
			difficultyAdjust(TSpawnScript);
		}
		else if(spawnSlot==7){
			GameObject tempSpawn = (GameObject)Instantiate(TheSpawn,corner3,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			TSpawnScript.state=Enemy.State.Spawning;
			TSpawnScript.spawnmode=Enemy.spawnMode.Corner;
			difficultyAdjust(TSpawnScript);
		}
		else if(spawnSlot==8){
			GameObject tempSpawn = (GameObject)Instantiate(TheSpawn,corner4,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			TSpawnScript.state=Enemy.State.Spawning;
			TSpawnScript.spawnmode=Enemy.spawnMode.Corner;
			difficultyAdjust(TSpawnScript);
		}
	}

	/// <summary>
	/// Adds the per-stage amount times Interface.difficultyRating to the enemy's values. For
	/// example, 0.5 per stage at rating 3 adds 1.5. monkeyThrowRate is raised for every enemy type.
	/// Dragon speed is added only to a Monkey-type enemy whose creature type is Dragon.
	/// </summary>
	public void difficultyAdjust(Enemy eScript){
		eScript.monkeyThrowRate += (this.monkeyThrowAddPerStage*Interface.difficultyRating);
		if(eScript.enemytype==Enemy.enemyType.Lizard){
			eScript.enemySpeed += (this.lizardSpeedAddPerStage*Interface.difficultyRating);
		}
		else if(eScript.enemytype==Enemy.enemyType.Bunny){
			eScript.bunnyHopRate += (this.bunnyHopAddPerStage*Interface.difficultyRating);
		}
		else if(eScript.enemytype==Enemy.enemyType.Monkey && eScript.creaturetype==Enemy.creatureType.Dragon){
			eScript.enemySpeed += (this.dragonSpeedAddPerStage*Interface.difficultyRating);
		}
	}

	void OnDrawGizmos(){
		//draw icons where our spawns are in the editor for easier design.
		Gizmos.DrawIcon(this.doorNorth,"aspawnpoint.tiff");
		Gizmos.DrawIcon(this.doorWest,"aspawnpoint.tiff");
		Gizmos.DrawIcon(this.doorSouth,"aspawnpoint.tiff");
		Gizmos.DrawIcon(this.doorEast,"aspawnpoint.tiff");
		Gizmos.DrawIcon(this.corner1,"aspawnpoint.tiff");
		Gizmos.DrawIcon(this.corner2,"aspawnpoint.tiff");
		Gizmos.DrawIcon(this.corner3,"aspawnpoint.tiff");
		Gizmos.DrawIcon(this.corner4,"aspawnpoint.tiff");
	}

	
}
