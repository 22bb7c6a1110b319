/*
 * Drives the doctor's legacy Animation component from the state of the DrController on the same
 * object. Start finds that controller and registers the clips under short names, which Update then
 * uses. Each frame Update crossfades to the loop matching the walking direction. It then layers
 * one-shot Attack or Bomb clips on button presses, Damage while StarPower immunity is active, and
 * Death once the static player health reaches zero.
 */
using UnityEngine;

public class DrAnimation : MonoBehaviour {
	public DrController doctor; // connects to our DR.Controller script

	// Use this for initialization
	private void Start () {
		// The component is looked up by name, which replaces whatever was assigned to the public
		// field in the inspector.
		doctor = GetComponent("DrController") as DrController; //assigns our Dr.controller to our var
		// Has to run before the first Update, because Update crossfades only the short names
		// ("Idle", "Forward"…) that this call adds.
		SetAnimationProperties();
	}
	
	// Update is called once per frame
	private void Update () {
		if(doctor.walkingdirection == DrController.walkingDirection.Idle){
			animation.CrossFade("Idle");
		}
		if(doctor.walkingdirection == DrController.walkingDirection.Forward){
			animation.CrossFade("Forward");
		}
		if(doctor.walkingdirection == DrController.walkingDirection.Backward){
			animation.CrossFade("Backward");
		}
		if(doctor.walkingdirection == DrController.walkingDirection.Left){
			animation.CrossFade("Left");
		}
		if(doctor.walkingdirection == DrController.walkingDirection.Right){
			animation.CrossFade("Right");
		}
		
		// Attack and Bomb sit on layer 2 and play once, so they show over the looping walk on
		// layer 1 and then fade out, leaving the walk visible again.
		if(Input.GetButtonDown("Fire1")){
			animation.CrossFade("Attack");
		}
		if(Input.GetButtonDown("Bomb")){
			animation.CrossFade("Bomb");
		}
		if(doctor.damageimmune == DrController.damageImmune.StarPower){
			animation.CrossFade("Damage");
		}
		// Death is on the highest layer (4), so it outweighs walking, attack and damage clips even
		// when they are faded in during the same frame.
		if(DrController.playerHealth <= 0){
			animation.CrossFade("Death");
		}

	}


	/// <summary>
	/// Each imported clip, such as "walkForward", is copied under the short name used in Update.
	/// Looping movement clips share layer 1; one-shot actions get higher layers so they override
	/// movement.
	/// </summary>
	private void SetAnimationProperties(){
		//setup animation parameters - done via code
			animation.AddClip(animation["idle"].clip,"Idle");
			animation["Idle"].wrapMode = WrapMode.Loop;
			animation["Idle"].layer = 1;
			animation["Idle"].time = 0;
			animation["Idle"].speed = 1;
			
			animation.AddClip(animation["walkForward"].clip,"Forward");
			animation["Forward"].wrapMode = WrapMode.Loop;
			animation["Forward"].layer = 1;
			animation["Forward"].time = 0;
			animation["Forward"].speed = 1;
			
			animation.AddClip(animation["walkBackward"].clip,"Backward");
			animation["Backward"].wrapMode = WrapMode.Loop;
			animation["Backward"].layer = 1;
			animation["Backward"].time = 0;
			animation["Backward"].speed = 1;
			
			animation.AddClip(animation["walkRight"].clip,"Right");
			animation["Right"].wrapMode = WrapMode.Loop;
			animation["Right"].layer = 1;
			animation["Right"].time = 0;
			animation["Right"].speed = 1;
			
			animation.AddClip(animation["walkLeft"].clip,"Left");
			animation["Left"].wrapMode = WrapMode.Loop;
			animation["Left"].layer = 1;
			animation["Left"].time = 0;
			animation["Left"].speed = 1;
			
			animation.AddClip(animation["attack"].clip,"Attack");
			animation["Attack"].wrapMode = WrapMode.Once;
			animation["Attack"].layer = 2;
			animation["Attack"].time = 0;
			animation["Attack"].speed = 1;
			
			animation.AddClip(animation["shoot_DNAbomb"].clip,"Bomb");
			animation["Bomb"].wrapMode = WrapMode.Once;
			animation["Bomb"].layer = 2;
			animation["Bomb"].time = 0;
			animation["Bomb"].speed = 1;
			
			animation.AddClip(animation["death"].clip,"Death");
			animation["Death"].wrapMode = WrapMode.Once;
			animation["Death"].layer = 4;
			animation["Death"].time = 0;
			animation["Death"].speed = 1;
			
			animation.AddClip(animation["damage"].clip,"Damage");
			animation["Damage"].wrapMode = WrapMode.Once;
			animation["Damage"].layer = 3;
			animation["Damage"].time = 0;
			animation["Damage"].speed = 1;
	}
}
