using System.Collections.Generic;
using UnityEngine;

//combiner for na-bombs
public class Bomb : MonoBehaviour {
	//a list to handle oour targets
	private List<GameObject> Targets = new List<GameObject>();
	/// <summary>
	/// A copy of the caught critters taken before combining, because Combiner empties Targets as it
	/// goes. The centre point and the destroy loop read this copy.
	/// </summary>
	private List<GameObject> FullTargets = new List<GameObject>();
	//bomb timer, how long in seconds it can stick around for muate
	private float bombTimer = 0;
	private bool mutateActivated = false;
	/// <summary>
	/// The bomb lives bombPersistence seconds and combines what it caught once, at half that time.
	/// For example, 4 gives the combine at 2 s and removal at 4 s.
	/// </summary>
	public float bombPersistence;
	//spawnable enemy objects
	public GameObject Blob,Dragon,EvilDr,
		LizardRabbit,Lizard,MonkeyLizard,
		Monkey,Rabbit,RabbitMonkey,Goo;
	private AnimalSpawner spawnScript;
	private Vector3 betweenSpot;
	private Achievements achieveScript;
	// Use this for initialization
	private void Start () {
		spawnScript = Camera.mainCamera.GetComponent<AnimalSpawner>();
		achieveScript = Camera.mainCamera.GetComponent<Achievements>();
	}
	
	// Update is called once per frame
	private void Update () {
		bombTimer += Time.deltaTime;
		// Destroy only takes effect at the end of the frame. If one long frame passes both marks,
		// the combine below still runs.
		if(bombTimer >= this.bombPersistence){
			destructMe();
		}
		// The flag limits the combine to one run. Without it the combine would repeat every frame
		// after the half-way mark.
		if(bombTimer >= this.bombPersistence/2 && mutateActivated == false){
			mutateThem();
			mutateActivated = true;
		}
	}

	//function to handle obj collisions

	private void OnTriggerEnter(Collider otherObject){
		if(otherObject.tag=="Enemy"){
			
			Enemy otherObjectScript = otherObject.gameObject.GetComponent<Enemy> ();
			// Only enemies that are already stunned as they enter are caught. One stunned while
			// inside is not added.
			if(otherObjectScript.state == Enemy.State.Stunned){
				Targets.Add( otherObject.gameObject);
				}
		}

	}

	private void OnTriggerExit(Collider otherObject){
		
	}

	private void destructMe(){
		//destroy objet after time is up
		Destroy(this.gameObject);
	}

	private void mutateThem(){
		//function to mutate any enemies inside the bomb
		//critters destroyed since they entered (trapped, cleared, combined by another bomb) take no part
		Targets.RemoveAll(obj => obj == null);
		foreach(GameObject obj in Targets){
			FullTargets.Add(obj);
		}
		//set how many critters were combined for achievement processing
		achieveScript.setMaxCombine(FullTargets.Count);
		// With fewer than two critters nothing is combined or destroyed, and the bomb just runs
		// out.
		if(Targets.Count>1){
			// Each further critter is averaged with the point so far, so later ones weigh more.
			// For example, x of 0, 4 and 8 gives 2, then 5, not the mean of 4.
			betweenSpot = FullTargets[0].transform.position;
			for(int i=1;i<FullTargets.Count;i++){
				betweenSpot.x = (FullTargets[i].transform.position.x+betweenSpot.x)/2;
				betweenSpot.z = (FullTargets[i].transform.position.z+betweenSpot.z)/2;
			}
			//find out the number of the creature result
			spawnCreation(getMutateNumber(Targets));

			//destroy the small creatures
			foreach(GameObject otherObject in FullTargets){
				// Each critter taken in frees one spawn slot. spawnCreation already took one back
				// for anything but goo, so three combined into one creature lowers the count by
				// two.
				AnimalSpawner.currentSpawnAmount --;
				Destroy(otherObject);
			}
		}
	}

	/// <summary>
	/// n is on gameObjectToNumber's scale. 0 gives goo, 1 to 9 the small creatures, and 10 to 18
	/// the same prefabs in the same order made big by superSizeMe.
	/// </summary>
	private void spawnCreation(int n){
		// The new creature stands at height 0, whatever the critters' heights.
		Vector3 fitsHere = new Vector3(betweenSpot.x,0f,betweenSpot.z);
		// Goo is the only result that does not count against MaxSpawn.
		if(n!=0){
			//the new creature takes a spawn slot, as the ones it was made from did
			AnimalSpawner.currentSpawnAmount ++;
		}
		if(n==0){
			//spawn goo
			Instantiate(Goo,fitsHere,Quaternion.identity);
			achieveScript.gooExplosion();
		}
		else if(n==1){
			//spawn rabbit
			GameObject tempSpawn = (GameObject)Instantiate(Rabbit,fitsHere,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			// A combined creature gets the same difficulty bonus as one from AnimalSpawner, added
			// to the values its prefab holds.
			spawnScript.difficultyAdjust(TSpawnScript);
		}
		else if(n==2){
			//spawn lizard
			GameObject tempSpawn = (GameObject)Instantiate(Lizard,fitsHere,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			spawnScript.difficultyAdjust(TSpawnScript);
		}
		else if(n==3){
			//spawn monkey
			GameObject tempSpawn = (GameObject)Instantiate(Monkey,fitsHere,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			spawnScript.difficultyAdjust(TSpawnScript);
		}
		else if(n==4){
			//spawn lizardrabbit
			GameObject tempSpawn = (GameObject)Instantiate(LizardRabbit,fitsHere,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			spawnScript.difficultyAdjust(TSpawnScript);
		}
		else if(n==5){
			//spawn rabbitmonkey
			GameObject tempSpawn = (GameObject)Instantiate(RabbitMonkey,fitsHere,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			spawnScript.difficultyAdjust(TSpawnScript);
		}
		else if(n==6){
			//spawn monkeylizard
			GameObject tempSpawn = (GameObject)Instantiate(MonkeyLizard,fitsHere,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			spawnScript.difficultyAdjust(TSpawnScript);
		}
		else if(n==7){
			//spawn blob
			GameObject tempSpawn = (GameObject)Instantiate(Blob,fitsHere,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			spawnScript.difficultyAdjust(TSpawnScript);
		}
		else if(n==8){
			//spawn dragon
			GameObject tempSpawn = (GameObject)Instantiate(Dragon,fitsHere,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			spawnScript.difficultyAdjust(TSpawnScript);
		}
		else if(n==9){
			//spawn evilscientist
			GameObject tempSpawn = (GameObject)Instantiate(EvilDr,fitsHere,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			spawnScript.difficultyAdjust(TSpawnScript);
		}
		else if(n==10){
			//spawn big rabbit
			GameObject tempSpawn = (GameObject)Instantiate(Rabbit,fitsHere,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			spawnScript.difficultyAdjust(TSpawnScript);
			TSpawnScript.superSizeMe();
		}
		else if(n==11){
			//spawn big lizard
			GameObject tempSpawn = (GameObject)Instantiate(Lizard,fitsHere,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			spawnScript.difficultyAdjust(TSpawnScript);
			TSpawnScript.superSizeMe();
		}
		else if(n==12){
			//spawn big monkey
			GameObject tempSpawn = (GameObject)Instantiate(Monkey,fitsHere,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			spawnScript.difficultyAdjust(TSpawnScript);
			TSpawnScript.superSizeMe();
		}
		else if(n==13){
			//spawn big lizardrabbit
			GameObject tempSpawn = (GameObject)Instantiate(LizardRabbit,fitsHere,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			spawnScript.difficultyAdjust(TSpawnScript);
			TSpawnScript.superSizeMe();
		}
		else if(n==14){
			//spawn big rabbitmonkey
			GameObject tempSpawn = (GameObject)Instantiate(RabbitMonkey,fitsHere,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			spawnScript.difficultyAdjust(TSpawnScript);
			TSpawnScript.superSizeMe();
		}
		else if(n==15){
			//spawn big monkeylizard
			GameObject tempSpawn = (GameObject)Instantiate(MonkeyLizard,fitsHere,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			spawnScript.difficultyAdjust(TSpawnScript);
			TSpawnScript.superSizeMe();
		}
		else if(n==16){
			//spawn big blob
			GameObject tempSpawn = (GameObject)Instantiate(Blob,fitsHere,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			spawnScript.difficultyAdjust(TSpawnScript);
			TSpawnScript.superSizeMe();
		}
		else if(n==17){
			//spawn big dragon
			GameObject tempSpawn = (GameObject)Instantiate(Dragon,fitsHere,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			spawnScript.difficultyAdjust(TSpawnScript);
			TSpawnScript.superSizeMe();
		}
		else if(n==18){
			//spawn big evilscientist
			GameObject tempSpawn = (GameObject)Instantiate(EvilDr,fitsHere,Quaternion.identity);
			Enemy TSpawnScript = tempSpawn.GetComponent<Enemy>();
			spawnScript.difficultyAdjust(TSpawnScript);
			TSpawnScript.superSizeMe();
		}
	}
	/// <summary>
	/// Folds the whole list: the first two are combined, then each further critter is combined with
	/// the result. Needs at least two entries, which mutateThem checks, and leaves Targets empty.
	/// </summary>
	private int getMutateNumber(List<GameObject> mutateManifesto){
		//create numbers for the enemies to do MATH on
		int output = 0;
		output = Combiner(gameObjectToNumber(mutateManifesto[0]),gameObjectToNumber(mutateManifesto[1]),2);
		return output;
	}

	/// <summary>
	/// X is the result so far and Y the next critter. Any pair not listed gives 0, and since 0
	/// matches no X, one such pair anywhere turns the whole catch into goo.
	/// </summary>
	private int Combiner(int X, int Y, int elementsToRemove){
		int output=0;
		// Example: rabbit, lizard, rabbit. Combiner(1, 2, 2) gives 4, then Combiner(4, 1, 1) gives
		// 10, a big rabbit.
		if(X==1){
			//Rabbit
			if(Y==2){
				output = 4;//L+R=RL
			}
			if(Y==3){
				output = 5;//M+R=RM
			}
			if(Y==4){
				output = 10;//RL+R=LLL
			}
			if(Y==5){
				output = 10;//RM+R=LLL
			}
			if(Y==6){
				output = 7;//ML+R=Blob
			}
			if(Y==1){
				output = 10;//R+R=LLL
			}
		}
		else if(X==2){
			//Lizard
			if(Y==3){
				output = 6;//L+M=ML
			}
			if(Y==1){
				output = 4;//L+R=RL
			}
			if(Y==4){
				output = 11;//RL+L=LLLL
			}
			if(Y==5){
				output = 7;//RM+L=Blob
			}
			if(Y==6){
				output = 11;//ML+L=LLLL
			}
			if(Y==2){
				output = 11;//L+L=LLLL
			}
		}
		else if(X==3){
			//Monkey
			if(Y==3){
				output = 12;//M+M=MMMM
			}
			if(Y==5){
				output = 12;//RM+M=MMMM
			}
			if(Y==6){
				output = 12;//ML+M=MMMM
			}
			if(Y==1){
				output = 5;//M+R=RM
			}
			if(Y==2){
				output = 6;//L+M=ML
			}
			if(Y==4){
				output = 7;//RL+M=Blob
			}
		}
		else if(X==4){
			//lizardrabbit
			if(Y==1){
				output = 10;//R+RL=LLL
			}
			if(Y==2){
				output = 11;//L+RL=LLLL
			}
			if(Y==5 || Y==3){
				output = 7;//RM+RL=Blob
			}
			if(Y==6){
				output = 8;//ML+RL=Dragon
			}
			if(Y==4){
				output = 13;//RL+RL=BIG RL
			}
			if(Y==7){
				output = 13;//RLML+RL=BIG RL
			}
			if(Y==8){
				output = 13;//dR+Rl=BIG RL
			}
		}
		else if(X==5){
			//rabbitmonkey
			if(Y==1){
				output = 10;//R+RM=LLL
			}
			if(Y==3){
				output = 12;//M+RM=MMMM
			}
			if(Y==2){
				output = 7;//L+RM=Blob
			}
			if(Y==6){
				output = 9;//ML+RM=Evilscientist
			}
			if(Y==5){
				output = 14;//RM+RM=Big RM
			}
			if(Y==7){
				output = 14;//RLM+RM=Big RM
			}
			if(Y==9){
				output = 14;//RML+RM=Big RM
			}
			if(Y==4){
				output = 7;//RL+RM=Blob
			}
		}
		else if(X==6){
			//monkeylizard
			if(Y==2){
				output = 11;//L+ML=LLLL
			}
			if(Y==3){
				output = 12;//M+ML=MMMM
			}
			if(Y==1){
				output = 7;//R+ML=Blob
			}
			if(Y==6){
				output = 15;//ML+ML=Big ML
			}
			if(Y==8){
				output = 15;//RLML+ML=Big ML
			}
			if(Y==9){
				output = 15;//RML+ML=Big ML
			}
			if(Y==4){
				output = 8;//RL+ML=Dragon
			}
			if(Y==5){
				output = 9;//RM+ML=Evilscientist
			}
		}
		else if(X==7){
			//Blob
			if(Y==4){
				output = 13;//RL+Blob=BigRL
			}
			if(Y==5){
				output = 14;//RM+Blob=BigRM
			}
			if(Y==7){
				output = 16;//RLML+Blob=BigBlob
			}
		}
		else if(X==8){
			//dragon
			if(Y==4){
				output = 13;//RL+Dragon=BigRL
			}
			if(Y==6){
				output = 15;//ML+Dragon=BigML
			}
			if(Y==8){
				output = 17;//RLML+Dragon=BigDragon
			}
		}
		else if(X==9){
			//EvilScientist
			if(Y==5){
				output = 14;//RM+EvilScientist=BigRM
			}
			if(Y==6){
				output = 15;//ML+EvilScientist=BigML
			}
			if(Y==9){
				output = 18;//RLM+EvilScientist=BigEvilScientist
			}
		}
		else if(X==10){
			//bazillion 1
			if(Y==13){
				output = 10;//BigRL+BigRL=LLL
			}
			if(Y==14){
				output = 10;//BigRL+BigRM=LLL
			}
			if(Y==15){
				output = 16;//BigRL+BigML=BigBlob
			}
			if(Y==12){
				output = 14;//BigRL+BigRM=BigRM
			}
			if(Y==11){
				output = 13;//BigRL+BigLL=BigRL
			}
		}
		else if(X==11){
			//bazillion 2
			if(Y==13){
				output = 11;//BigLL+BigRL=LLLL
			}
			if(Y==15){
				output = 11;//BigLL+BigML=LLLL
			}
			if(Y==14){
				output = 16;//BigLL+BigRM=BigBlob
			}
			if(Y==12){
				output = 15;//BigLL+BigRM=BigML
			}
			if(Y==10){
				output = 13;//BigLL+BigRL=BigRL
			}
		}
		else if(X==12){
			//bazillion 3
			if(Y==14){
				output = 12;//BigMM+BigRM=MMMM
			}
			if(Y==15){
				output = 12;//BigMM+BigML=MMMM
			}
			if(Y==13){
				output = 16;//BigMM+BigRL=BigBlob
			}
			if(Y==10){
				output = 14;//BigMM+BigRL=BigRM
			}
			if(Y==11){
				output = 15;//BigMM+BigLL=BigML
			}
		}
		else if(X==13){
			//bazillion 4
			if(Y==10){
				output = 10;//BigRL+BigRL=LLL
			}
			if(Y==11){
				output = 11;//BigRL+BigLL=LLLL
			}
			if(Y==12){
				output = 16;//BigRL+BigMM=BigBlob
			}
			if(Y==16){
				output = 13;//BigRL+BigBlob=BigRL
			}
			if(Y==17){
				output = 13;//BigRL+BigDragon=BigRL
			}
			if(Y==15){
				output = 17;//BigRL+BigML=BigDragon
			}
			if(Y==14){
				output = 16;//BigRL+BigRM=BigBlob
			}
		}
		else if(X==14){
			//bazillion 5
			if(Y==10){
				output = 10;//BigRM+BigRL=LLL
			}
			if(Y==12){
				output = 12;//BigRM+BigMM=MMMM
			}
			if(Y==11){
				output = 16;//BigRM+BigLL=BigBlob
			}
			if(Y==16){
				output = 14;//BigRM+BigBlob=BigRM
			}
			if(Y==18){
				output = 14;//BigRM+BigScien=BigRM
			}
			if(Y==15){
				output = 18;//BigRM+BigML=BigScientist
			}
			if(Y==13){
				output = 16;//BigRM+BigRL=BigBlob
			}
		}
		else if(X==15){
			//bazillion 6
			if(Y==11){
				output = 11;//BigML+BigLL=LLLL
			}
			if(Y==12){
				output = 12;//BigML+BigMM=MMMM
			}
			if(Y==10){
				output = 16;//BigML+BigRL=BigBlob
			}
			if(Y==17){
				output = 15;//BigML+BigDragon=BigML
			}
			if(Y==18){
				output = 15;//BigML+BigScientist=BigML
			}
			if(Y==13){
				output = 17;//BigML+BigRL=BigDragon
			}
			if(Y==14){
				output = 18;//BigML+BigRM=BigScientist
			}
		}
		else if(X==16){
			//bigBlob1
			if(Y==13){
				output = 13;//Blob*Blob=RL
			}
			if(Y==14){
				output = 14;//Blob*RM=RM
			}
		}
		else if(X==17){
			//bigDragon1
			if(Y==13){
				output = 13;//Dragon*Dragon=RL
			}
			if(Y==15){
				output = 15;//Dragon*ML=ML
			}
		}
		else if(X==18){
			//bigEvilScientist1
			if(Y==14){
				output = 14;//EvilScientist*RM=RM
			}
			if(Y==15){
				output = 15;//EvilScientist*ML=ML
			}
		}
		// This removes from the Targets field, not from the list getMutateNumber was given, so it
		// only works because that list is Targets. The first call drops the two entries just used,
		// later calls drop one.
		Targets.RemoveRange(0,elementsToRemove);
		if(Targets.Count!=0){
			// Recursion goes one level deeper per further critter.
			output = Combiner(output,gameObjectToNumber(Targets[0]),1);
		}
		return output;
	}

	/// <summary>
	/// Small Rabbit, Frill, Monkey, FrillRabbit, RabbitMonkey, MonkeyFrill, Blob, Dragon and
	/// EvilScientist are 1 to 9 in that order. Big ones add 9, so a big Monkey is 12. Any other
	/// type gives 0.
	/// </summary>
	private int gameObjectToNumber(GameObject subject){
		//conversion function to turn enemy data into numbers
		Enemy subjectScript = subject.GetComponent<Enemy> ();
		Enemy.creatureType type = subjectScript.creaturetype;
		bool big = subjectScript.isBig;
		int outNumber = 0;
		if(type == Enemy.creatureType.Rabbit && big == false){
			outNumber = 1;
		}else if(type == Enemy.creatureType.Frill && big == false){
			outNumber = 2;
		}else if(type == Enemy.creatureType.Monkey && big == false){
			outNumber = 3;
		}else if(type == Enemy.creatureType.FrillRabbit && big == false){
			outNumber = 4;
		}else if(type == Enemy.creatureType.RabbitMonkey && big == false){
			outNumber = 5;
		}else if(type == Enemy.creatureType.MonkeyFrill && big == false){
			outNumber = 6;
		}else if(type == Enemy.creatureType.Blob && big == false){
			outNumber = 7;
		}else if(type == Enemy.creatureType.Dragon && big == false){
			outNumber = 8;
		}else if(type == Enemy.creatureType.EvilScientist && big == false){
			outNumber = 9;
		}else if(type == Enemy.creatureType.Rabbit && big == true){
			outNumber = 10;
		}else if(type == Enemy.creatureType.Frill && big == true){
			outNumber = 11;
		}else if(type == Enemy.creatureType.Monkey && big == true){
			outNumber = 12;
		}else if(type == Enemy.creatureType.FrillRabbit && big == true){
			outNumber = 13;
		}else if(type == Enemy.creatureType.RabbitMonkey && big == true){
			outNumber = 14;
		}else if(type == Enemy.creatureType.MonkeyFrill && big == true){
			outNumber = 15;
		}else if(type == Enemy.creatureType.Blob && big == true){
			outNumber = 16;
		}else if(type == Enemy.creatureType.Dragon && big == true){
			outNumber = 17;
		}else if(type == Enemy.creatureType.EvilScientist && big == true){
			outNumber = 18;
		}
		return outNumber;
	}
}
