/*
 * Drives an enemy's legacy Animation component from its Enemy script. Start registers and
 * configures the clips that the enemy's type uses. Update then cross-fades each frame to the clip
 * that matches the Enemy's type, movement animation type and state. Stun and trap sit on higher
 * layers, so they override movement. Three public methods cross-fade the shared attack clip.
 */
using UnityEngine;

public class enemyAnimations : MonoBehaviour {
    public Enemy enemy;

	// Use this for initialization
	void Start () {
	    // This must run before SetAnimationProperties, which reads the enemy and creature types to
	    // decide which clips to set up.
	    enemy = GetComponent<Enemy>();
        SetAnimationProperties();
	}
	
	// Update is called once per frame
	void Update () {
        if (enemy.enemytype == Enemy.enemyType.Monkey){
            if (enemy.animationtype == Enemy.animationType.Idle) {
                animation.CrossFade("idle");
            }
            if (enemy.animationtype == Enemy.animationType.Forward) 
                animation.CrossFade("walkForward");
            // MonkeyFrill monkeys never get backward, left or right walks, and those clips are not
            // set up for them.
            if (enemy.animationtype == Enemy.animationType.Backward && enemy.creaturetype != Enemy.creatureType.MonkeyFrill)
                animation.CrossFade("walkBackward");
            if (enemy.animationtype == Enemy.animationType.Left && enemy.creaturetype != Enemy.creatureType.MonkeyFrill)
                animation.CrossFade("walkLeft");
            if (enemy.animationtype == Enemy.animationType.Right && enemy.creaturetype != Enemy.creatureType.MonkeyFrill)
                animation.CrossFade("walkRight");
            // Stun fades in while the enemy is stunned and is stopped immediately in any other
            // state, so it ends without waiting for a fade.
            if (enemy.state == Enemy.State.Stunned) {
                    animation.CrossFade("stun");
            } else {
                animation.Stop("stun");
            }
            if (enemy.state == Enemy.State.Trapped) {
                animation.Stop("stun");
                animation.CrossFade("trap");
            }
        }
        if (enemy.enemytype == Enemy.enemyType.Bunny) {
            // Bunnies hop only while bunnyDistanceTimer is positive and idle otherwise. They use
            // no direction clips.
            if (enemy.bunnyDistanceTimer > 0)
                animation.CrossFade("walkHop");
            else
                animation.CrossFade("idle");

            if (enemy.state == Enemy.State.Stunned) {
                animation.CrossFade("stun");
            } else {
                animation.Stop("stun");
            }
            if (enemy.state == Enemy.State.Trapped) {
                animation.Stop("stun");
                animation.CrossFade("trap");
            }
        }
        if (enemy.enemytype == Enemy.enemyType.Lizard) {
            if (enemy.animationtype == Enemy.animationType.Forward)
                animation.CrossFade("walkForward");

            if (enemy.state == Enemy.State.Stunned) {
                animation.CrossFade("stun");
            } else {
                animation.Stop("stun");
            }
            if (enemy.state == Enemy.State.Trapped) {
                animation.CrossFade("trap");
            }
        }
        // EvilScientist enemies also have the Monkey type. They pass through the Monkey branch
        // above and then this one, which issues the same cross-fades a second time in the frame.
        if (enemy.enemytype == Enemy.enemyType.Monkey && enemy.creaturetype == Enemy.creatureType.EvilScientist) {
            if (enemy.animationtype == Enemy.animationType.Idle) {
                animation.CrossFade("idle");
            }
            if (enemy.animationtype == Enemy.animationType.Forward)
                animation.CrossFade("walkForward");    
            if (enemy.animationtype == Enemy.animationType.Backward && enemy.creaturetype != Enemy.creatureType.MonkeyFrill)
                animation.CrossFade("walkBackward");           
            if (enemy.animationtype == Enemy.animationType.Left && enemy.creaturetype != Enemy.creatureType.MonkeyFrill)
                animation.CrossFade("walkLeft");
            if (enemy.animationtype == Enemy.animationType.Right && enemy.creaturetype != Enemy.creatureType.MonkeyFrill)
                animation.CrossFade("walkRight");
    
            if (enemy.state == Enemy.State.Stunned) {
                    animation.CrossFade("stun");
            } else {
                animation.Stop("stun");
            }
            if (enemy.state == Enemy.State.Trapped) {
                animation.Stop("stun");
                animation.CrossFade("trap");
            }
        }
	}

    /// <summary>
    /// All three attack methods cross-fade the same attack clip on layer 2, which plays once over
    /// the movement layer.
    /// </summary>
    public void monkeyAttackAnimation() {
        animation.CrossFade("attack");
    }

    public void dragonAttackAnimation() {
        animation.CrossFade("attack");
    }

    public void evilAttackAnimation() {
        animation.CrossFade("attack");
    }

    void SetAnimationProperties () {
        // Each clip is re-added under its own name and then configured. The indexer has no entry
        // when the model lacks a clip, so every enemy needs idle, stun, trap and attack clips or
        // Start fails.
        animation.AddClip(animation["idle"].clip, "idle");
        animation["idle"].wrapMode = WrapMode.Loop;
        animation["idle"].layer = 1;
        animation["idle"].time = 0.0f;
        animation["idle"].speed = 1.0f;

        animation.AddClip(animation["stun"].clip, "stun");
        animation["stun"].wrapMode = WrapMode.Loop;
        // Layers set priority: movement is on 1, attack on 2, stun on 3 and trap on 4. Higher
        // layers take their weight first.
        animation["stun"].layer = 3;
        animation["stun"].time = 0.0f;
        animation["stun"].speed = 1.0f;

        animation.AddClip(animation["trap"].clip, "trap");
        // Clamp holds the last trap frame instead of looping it.
        animation["trap"].wrapMode = WrapMode.Clamp;
        animation["trap"].layer = 4;
        animation["trap"].time = 0.0f;
        animation["trap"].speed = 1.0f;

        if (enemy.enemytype != Enemy.enemyType.Bunny) {
            animation.AddClip(animation["walkForward"].clip, "walkForward");
            animation["walkForward"].wrapMode = WrapMode.Loop;
            animation["walkForward"].layer = 1;
            animation["walkForward"].time = 0.0f;
            animation["walkForward"].speed = 1.0f;
        }

        // Backward, right and left clips are set up only for enemies that are none of Lizard,
        // Bunny, Dragon or MonkeyFrill. The Monkey branch of Update plays them for monkeys that
        // are not MonkeyFrill.
        if (enemy.enemytype != Enemy.enemyType.Lizard && enemy.enemytype != Enemy.enemyType.Bunny && enemy.creaturetype != Enemy.creatureType.Dragon && enemy.creaturetype != Enemy.creatureType.MonkeyFrill) {
            animation.AddClip(animation["walkBackward"].clip, "walkBackward");
            animation["walkBackward"].wrapMode = WrapMode.Loop;
            animation["walkBackward"].layer = 1;
            animation["walkBackward"].time = 0.0f;
            animation["walkBackward"].speed = 1.0f;

            animation.AddClip(animation["walkRight"].clip, "walkRight");
            animation["walkRight"].wrapMode = WrapMode.Loop;
            animation["walkRight"].layer = 1;
            animation["walkRight"].time = 0.0f;
            animation["walkRight"].speed = 1.0f;

            animation.AddClip(animation["walkLeft"].clip, "walkLeft");
            animation["walkLeft"].wrapMode = WrapMode.Loop;
            animation["walkLeft"].layer = 1;
            animation["walkLeft"].time = 0.0f;
            animation["walkLeft"].speed = 1.0f;
        }

        animation.AddClip(animation["attack"].clip, "attack");
        animation["attack"].wrapMode = WrapMode.Once;
        animation["attack"].layer = 2;
        animation["attack"].time = 0.0f;
        animation["attack"].speed = 1.0f;

        if (enemy.enemytype == Enemy.enemyType.Bunny && enemy.creaturetype != Enemy.creatureType.Dragon) {
            animation.AddClip(animation["walkHop"].clip, "walkHop");
            // walkHop plays once rather than looping. Only bunnies that are not Dragon get this
            // clip.
            animation["walkHop"].wrapMode = WrapMode.Once;
            animation["walkHop"].layer = 1;
            animation["walkHop"].time = 0.0f;
            animation["walkHop"].speed = 1.0f;
        }
    }
}
