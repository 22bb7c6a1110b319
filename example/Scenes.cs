// The host's part that Unity's editor would play: the five scenes the scripts load and their prefabs,
// built in code with blank placeholder art (textures named after their fields, empty clips).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace DrDNA.Example
{
	/// <summary>
	/// Register fills the static prefab fields once, then hands each scene name a builder that adds
	/// that scene's objects, scripts and their settings.
	/// </summary>
	public static class Scenes
	{
		// The arena's inner bounds, which every script's left/right/lower/upperBound gets.
		const float Left = -9, Right = 9, Lower = -5.5f, Upper = 5.5f;

		/// <summary>
		/// These prefabs are made once by BuildPrefabs and read by the scene builders, Creature and
		/// PickUp; they stay null until BuildPrefabs has run.
		/// </summary>
		static GameObject projectile, bomb, bombBlast, cloud, transition, tractor, seeker, monkeyToss, stunFX, stunFXBig, trapFX;
		static GameObject lifeUp, healthUp, stageClear, popUp, goo;
		/// <summary>
		/// Filled for every creatureType value by BuildPrefabs before any lookup; the arena's
		/// spawner and the Bomb prefab take their animals from here.
		/// </summary>
		public static readonly Dictionary<Enemy.creatureType, GameObject> Creatures = new Dictionary<Enemy.creatureType, GameObject>();

		/// <summary>
		/// Split on '/', this path becomes a chain of empty objects, each a child of the one
		/// before, under the player and under the EvilScientist creature.
		/// </summary>
		const string GunPath = "curve9/curve10/root_jt/waist_jt/rib_jt/chest_jt/r_shoulder_jt/r_elbow_jt/r_hand_jt/gunSpin_jt/stunGun1:headusOBJexport/pCube5";

		public static void Register()
		{
			// Prefabs come first because the builders hand them to scripts, e.g. BuildArena gives
			// projectile and bomb to DrController.
			BuildPrefabs();
			Engine.RegisterScene("Start", BuildStart);
			// Tutorial and Credits get no camera; Art fills their texture, sound and skin fields.
			Engine.RegisterScene("Tutorial", () => { Kongregate(); Art(Obj("Tutorial").AddComponent<Tutorial>()); });
			Engine.RegisterScene("Credits", () => { Kongregate(); Art(Obj("Credits").AddComponent<Credits>()); });
			Engine.RegisterScene("Camera_Perspective", BuildArena);
			Engine.RegisterScene("Result_Screen", BuildResults);
		}

		static void BuildStart()
		{
			Kongregate();
			GameObject camera = MainCamera();
			Art(camera.AddComponent<StartMenu>());
			AddAchievements(camera);
			camera.AddComponent<AudioSource>();
		}

		static void BuildResults()
		{
			Kongregate();
			GameObject camera = MainCamera();
			Results results = camera.AddComponent<Results>();
			// The back button sits at pixel (100, 520), the same place as the arena's
			// hud.backButton rect.
			results.backButtonX = 100;
			results.backButtonY = 520;
			Art(results);
			AddAchievements(camera);
			camera.AddComponent<AudioSource>();
		}

		static void BuildArena()
		{
			Kongregate();
			GameObject camera = MainCamera();
			// The floor is 22 by 15 and centred 0.5 below zero, so its top face lies at height 0;
			// the reticule gets it as its floor.
			GameObject floor = Solid(Obj("Floor", "Untagged", new Vector3(0, -0.5f, 0)), new Vector3(22, 1, 15));
			// Each inner wall is one unit thick and centred half a unit outside its bound, so its
			// inner face lies on the bound: the west wall at x = -9.5 spans -10 to -9, and all
			// stand 3 high, from -1 to 2.
			Solid(Obj("Wall West", "Wall", new Vector3(Left - 0.5f, 0.5f, 0)), new Vector3(1, 3, 13));
			Solid(Obj("Wall East", "Wall", new Vector3(Right + 0.5f, 0.5f, 0)), new Vector3(1, 3, 13));
			Solid(Obj("Wall North", "Wall", new Vector3(0, 0.5f, Upper + 0.5f)), new Vector3(20, 3, 1));
			Solid(Obj("Wall South", "Wall", new Vector3(0, 0.5f, Lower - 0.5f)), new Vector3(20, 3, 1));
			// The level is closed beyond the doors: an animal that strays out goes too far (Enemy.Update) before these.
			Solid(Obj("Outer Wall West", "Wall", new Vector3(Left - 7, 0.5f, 0)), new Vector3(1, 3, 26));
			// Outer walls stand 7 past the bounds: the east one at x = 16 reaches z -13 to 13, and
			// the north and south ones, 33 long, reach x -16.5 to 16.5 and so close the corners.
			Solid(Obj("Outer Wall East", "Wall", new Vector3(Right + 7, 0.5f, 0)), new Vector3(1, 3, 26));
			Solid(Obj("Outer Wall North", "Wall", new Vector3(0, 0.5f, Upper + 7)), new Vector3(33, 3, 1));
			Solid(Obj("Outer Wall South", "Wall", new Vector3(0, 0.5f, Lower - 7)), new Vector3(33, 3, 1));
			// Stage2's one block and Stage3's two are built as children at fixed offsets, then
			// switched off with their children, so the arena starts open; the Interface is given
			// both objects.
			GameObject stage2 = Obj("Stage2");
			Solid(Obj("Block", "Wall", new Vector3(0, 0.5f, 0), stage2.transform), new Vector3(1, 3, 3));
			GameObject stage3 = Obj("Stage3");
			Solid(Obj("Block West", "Wall", new Vector3(-4, 0.5f, 0), stage3.transform), new Vector3(1, 3, 4));
			Solid(Obj("Block East", "Wall", new Vector3(4, 0.5f, 0), stage3.transform), new Vector3(1, 3, 4));
			stage2.SetActiveRecursively(false);
			stage3.SetActiveRecursively(false);

			GameObject player = Obj("Player", "Player");
			player.AddComponent<CharacterController>();
			DrController dr = player.AddComponent<DrController>();
			dr.playerSpeed = 5; dr.timeToRespawn = 2; dr.spawnPoint = Vector3.zero; dr.referenceObject = camera;
			dr.transitionParticle = transition; dr.ProjectilePrefab = projectile; dr.bombPrefab = bomb;
			dr.rateOfFire = 0.3f; dr.rateOfBombing = 1;
			dr.grabstunFactor = 2; dr.grabPower = 4; dr.grabTimeToFullSpeed = 0.5f; dr.grabTimeToStop = 3;
			dr.immunityOnDamageLength = 1.5f;
			Art(dr);
			player.AddComponent<DrAnimation>();
			Clips(player, "idle", "walkForward", "walkBackward", "walkRight", "walkLeft", "attack", "shoot_DNAbomb", "death", "damage");
			player.AddComponent<AudioSource>();
			Transform parent = player.transform;
			// Each part is created at its parent's position and becomes the next parent, so parent
			// ends as the last part, pCube5.
			foreach (string part in GunPath.Split('/')) parent = Obj(part, "Untagged", Vector3.zero, parent).transform;
			// Only pCube5 is moved, to (0, 0.5, 0); the parts above it stay at the player's
			// position.
			parent.position = new Vector3(0, 0.5f, 0);
			Obj("pCube6", "Untagged", new Vector3(0, 1, 0), player.transform);
			// A 1.4 by 2 by 1.4 trigger box tagged PTrigger, centred on the player.
			Trigger(Obj("PTrigger", "PTrigger", Vector3.zero, player.transform), new Vector3(1.4f, 2, 1.4f));

			Reticule reticule = Obj("Reticule", "Reticule").AddComponent<Reticule>();
			reticule.floor = floor;
			Bound(reticule);

			Interface hud = camera.AddComponent<Interface>();
			hud.timerStartAt = 60;
			hud.Player = player; hud.Stage2 = stage2; hud.Stage3 = stage3; hud.guiStageClear = stageClear;
			// Rects are in pixels of the 1000 by 625 screen; the three buttons share y 520 and are
			// each 100 by 60.
			hud.tutorialLocation = new Rect(100, 50, 800, 450);
			hud.backButton = new Rect(100, 520, 100, 60);
			hud.skipButton = new Rect(450, 520, 100, 60);
			hud.nextButton = new Rect(800, 520, 100, 60);
			hud.pauseResumeX = 400; hud.pauseResumeY = 450;
			hud.pauseBackX = 560; hud.pauseBackY = 450;
			Art(hud);
			AddAchievements(camera);
			AnimalSpawner spawner = camera.AddComponent<AnimalSpawner>();
			spawner.spawnRate = 2; spawner.MaxSpawn = 8;
			// Each door lies 1.5 past its bound, in the gap between an inner wall and the outer
			// wall 7 out; the north door is at z = 7.
			spawner.doorNorth = new Vector3(0, 0, Upper + 1.5f); spawner.doorSouth = new Vector3(0, 0, Lower - 1.5f);
			spawner.doorWest = new Vector3(Left - 1.5f, 0, 0); spawner.doorEast = new Vector3(Right + 1.5f, 0, 0);
			// Corners sit one unit inside each inner corner and 5 up, e.g. corner1 at (-8, 5,
			// 4.5).
			spawner.corner1 = new Vector3(Left + 1, 5, Upper - 1); spawner.corner2 = new Vector3(Right - 1, 5, Upper - 1);
			spawner.corner3 = new Vector3(Left + 1, 5, Lower + 1); spawner.corner4 = new Vector3(Right - 1, 5, Lower + 1);
			spawner.Monkey = Creatures[Enemy.creatureType.Monkey];
			// The spawner's Lizard field takes the Frill prefab.
			spawner.Lizard = Creatures[Enemy.creatureType.Frill];
			spawner.Rabbit = Creatures[Enemy.creatureType.Rabbit];
			spawner.monkeyThrowAddPerStage = 0.1f; spawner.lizardSpeedAddPerStage = 0.5f;
			spawner.bunnyHopAddPerStage = 0.2f; spawner.dragonSpeedAddPerStage = 0.5f;
			camera.AddComponent<soundScript>();
			camera.AddComponent<AudioSource>();

			GameObject pickUps = Obj("Pick-up Spawner");
			pickUpSpawner pickUpSpawner = pickUps.AddComponent<pickUpSpawner>();
			Bound(pickUpSpawner);
			pickUpSpawner.spawnRate = 10; pickUpSpawner.Player = player;
			pickUpSpawner.lifeUp = lifeUp; pickUpSpawner.lifeUpChance = 30;
			pickUpSpawner.healthUp = healthUp; pickUpSpawner.healthUpChance = 70;
			Art(pickUpSpawner);
			pickUps.AddComponent<AudioSource>();
		}

		/// <summary>
		/// Order matters: cloud, transition, tractor, seeker, the stun and trap effects and
		/// monkeyToss must exist before Creature reads them; the creatures before the Bomb that
		/// holds them; bombBlast before the DNA Bomb that explodes into it; transition before
		/// PickUp and StageClear.
		/// </summary>
		static void BuildPrefabs()
		{
			cloud = Engine.Prefab("CloudFX");
			cloud.AddComponent<CloudFX>().lifeTime = 0.5f;
			transition = Engine.Prefab("Transition Particle");
			transitionEffect effect = transition.AddComponent<transitionEffect>();
			effect.emitTime = 0.3f; effect.lifeTime = 0.6f;
			transition.AddComponent<ParticleEmitter>();
			tractor = Engine.Prefab("Tractor Particle");
			tractorParticle beam = tractor.AddComponent<tractorParticle>();
			beam.tractorParticleRate = 10; beam.tractorParticleSpeed = 8;
			seeker = Engine.Prefab("Seeker Light");
			seeker.tag = "Seeker";
			seekerLightProtocol light = seeker.AddComponent<seekerLightProtocol>();
			light.rayCount = 4; light.rayLength = 1;
			stunFX = Engine.Prefab("Stun Glitter");
			stunFXBig = Engine.Prefab("Stun Glitter Big");
			trapFX = Engine.Prefab("Trap");
			goo = Engine.Prefab("Goo");

			projectile = Engine.Prefab("Projectile");
			Projectile shot = projectile.AddComponent<Projectile>();
			shot.ProjectileSpeed = 12; shot.stunLength = 3; shot.explosion = cloud;
			Bound(shot);
			// Both kinds of shot are 0.4-unit trigger cubes.
			Trigger(projectile, new Vector3(0.4f, 0.4f, 0.4f));

			monkeyToss = Engine.Prefab("Monkey Toss");
			monkeyProjectile toss = monkeyToss.AddComponent<monkeyProjectile>();
			toss.ProjectileSpeed = 6; toss.explosion = cloud;
			Bound(toss);
			Trigger(monkeyToss, new Vector3(0.4f, 0.4f, 0.4f));

			// Enum.GetValues walks every creatureType value, so every lookup below finds a prefab.
			foreach (Enemy.creatureType type in Enum.GetValues(typeof(Enemy.creatureType))) Creatures[type] = Creature(type);

			bombBlast = Engine.Prefab("Bomb");
			Bomb blast = bombBlast.AddComponent<Bomb>();
			blast.bombPersistence = 1;
			blast.Rabbit = Creatures[Enemy.creatureType.Rabbit]; blast.Lizard = Creatures[Enemy.creatureType.Frill];
			blast.Monkey = Creatures[Enemy.creatureType.Monkey]; blast.LizardRabbit = Creatures[Enemy.creatureType.FrillRabbit];
			blast.RabbitMonkey = Creatures[Enemy.creatureType.RabbitMonkey]; blast.MonkeyLizard = Creatures[Enemy.creatureType.MonkeyFrill];
			blast.Blob = Creatures[Enemy.creatureType.Blob]; blast.Dragon = Creatures[Enemy.creatureType.Dragon];
			blast.EvilDr = Creatures[Enemy.creatureType.EvilScientist]; blast.Goo = goo;
			// The blast is a trigger sphere of radius 2, against 0.3 for the flying bomb.
			bombBlast.AddComponent<SphereCollider>().radius = 2;
			bombBlast.GetComponent<SphereCollider>().isTrigger = true;
			bombBlast.AddComponent<Renderer>();

			bomb = Engine.Prefab("DNA Bomb");
			bombProjectile flight = bomb.AddComponent<bombProjectile>();
			flight.ProjectileSpeed = 8; flight.upSpeed = 4; flight.explosion = bombBlast; flight.explosionFX = cloud;
			bomb.AddComponent<SphereCollider>().radius = 0.3f;
			bomb.GetComponent<SphereCollider>().isTrigger = true;

			lifeUp = PickUp("Life Pack", pickUp.pickUpType.LifeUp);
			healthUp = PickUp("Health Pack", pickUp.pickUpType.HealthUp);

			stageClear = Engine.Prefab("Stage Clear");
			StageClear clear = stageClear.AddComponent<StageClear>();
			clear.unlitTime = 1; clear.litTime = 2; clear.transitionParticle = transition;
			// StageClear's two textures are set by hand at 400 by 200, since Art is not run on
			// this prefab.
			clear.unlit = new Texture2D(400, 200) { name = "unlit" };
			clear.lit = new Texture2D(400, 200) { name = "lit" };

			popUp = Engine.Prefab("Achievement Pop-up");
			achievePopUp pop = popUp.AddComponent<achievePopUp>();
			pop.startX = 820; pop.startY = -120; pop.MaxY = 10; pop.Speed = 200; pop.lifeTime = 3;
			pop.LookAtMe = new GUIStyle();
		}

		// Rabbit and FrillRabbit hop (Bunny); Frill and Blob walk straight (Lizard); the rest act as monkeys.
		static GameObject Creature(Enemy.creatureType type)
		{
			// Each prefab is named after its enum value, e.g. "Frill", tagged Enemy and given a 1
			// by 2 by 1 trigger box.
			GameObject go = Engine.Prefab(type.ToString());
			go.tag = "Enemy";
			Trigger(go, new Vector3(1, 2, 1));
			Enemy enemy = go.AddComponent<Enemy>();
			enemy.creaturetype = type;
			enemy.enemytype = type == Enemy.creatureType.Rabbit || type == Enemy.creatureType.FrillRabbit ? Enemy.enemyType.Bunny
				: type == Enemy.creatureType.Frill || type == Enemy.creatureType.Blob ? Enemy.enemyType.Lizard : Enemy.enemyType.Monkey;
			Bound(enemy);
			// The monkey kind moves at 1.5, the hopping and walking kinds at 2.
			enemy.enemySpeed = enemy.enemytype == Enemy.enemyType.Monkey ? 1.5f : 2;
			// Every creature gets every kind's settings, whatever its enemytype.
			enemy.monkeySwaySpeed = 1; enemy.monkeyGapDistance = 4; enemy.monkeyReverseSpeedPercent = 50;
			enemy.monkeySideMoveDistance = 2; enemy.monkeyThrowRate = 0.5f;
			enemy.bunnyHopRate = 1; enemy.bunnyHopDistance = 1;
			enemy.dragonAttackSpeed = 1; enemy.dragonGapDistance = 1.5f;
			enemy.cancelSeekAfterSight = 0.5f;
			enemy.monkeyTossObject = monkeyToss; enemy.seekerLight = seeker;
			enemy.transitionParticle = transition; enemy.tractorParticle = tractor;
			enemy.attackDamage = 10;
			enemy.stunFX = stunFX; enemy.stunFXBig = stunFXBig; enemy.trapFX = trapFX;
			enemy.trapDuration = 1; enemy.trapScale = new Vector3(1, 1, 1); enemy.trapBigScale = new Vector3(2, 2, 2);
			go.AddComponent<enemyAnimations>();
			Clips(go, "idle", "stun", "trap", "attack", "walkForward", "walkBackward", "walkRight", "walkLeft", "walkHop");
			// Only Monkey, MonkeyFrill and EvilScientist get a hand path; the scientist's is the
			// player's GunPath.
			string hand = type == Enemy.creatureType.Monkey ? "master_cc1/root_cc1/pCube14"
				: type == Enemy.creatureType.MonkeyFrill ? "master_cc3/root_cc3/pCube15"
				: type == Enemy.creatureType.EvilScientist ? GunPath : null;
			Transform parent = go.transform;
			// Built the same way as the player's gun chain, each part at its parent's position; a
			// null path adds nothing.
			if (hand != null) foreach (string part in hand.Split('/')) parent = Obj(part, "Untagged", Vector3.zero, parent).transform;
			return go;
		}

		static GameObject PickUp(string name, pickUp.pickUpType type)
		{
			GameObject go = Engine.Prefab(name);
			pickUp pack = go.AddComponent<pickUp>();
			// Both kinds of pick-up last 8, carry 25 as amtHealthGiven and burst with the
			// transition particle.
			pack.pickuptype = type; pack.lifeTime = 8; pack.amtHealthGiven = 25; pack.explodeFX = transition;
			Trigger(go, new Vector3(0.8f, 1, 0.8f));
			return go;
		}

		/// <summary>
		/// Every scene builder calls this first, so each scene gets one object named KongregateAPI.
		/// </summary>
		static void Kongregate() { Obj("KongregateAPI").AddComponent<KongregateAPI>(); }

		static GameObject MainCamera()
		{
			// Tagged MainCamera so that Camera.main finds it; it sits 20 above the origin.
			GameObject camera = Obj("Main Camera", "MainCamera", new Vector3(0, 20, 0));
			// With the 625-pixel-high screen, 6.25 gives 2 * 6.25 / 625 = 0.02 world units a
			// pixel, so the view spans 20 by 12.5 units: x from -10 to 10, the outer faces of the
			// west and east walls.
			camera.AddComponent<Camera>().orthographicSize = 6.25f;
			return camera;
		}

		// Every scene's Achievements: twenty lines' spacing, the two colours and the thresholds.
		static void AddAchievements(GameObject go)
		{
			Achievements a = go.AddComponent<Achievements>();
			a.cheevoPop = popUp;
			a.windowRect = new Rect(110, 60, 780, 500);
			a.labelWidth = 780;
			for (int i = 0; i < 20; i++) a.Spacing.Add(20);
			a.hexGreen = "00FF00"; a.hexRed = "FF0000";
			a.forGooCount = 5;
			a.forSurviveBronze = 6; a.forSurviveSilver = 12; a.forSurviveGold = 18;
			a.forScoreBronze = 500; a.forScoreSilver = 2000; a.forScoreGold = 5000;
			a.forEnemyDrag = 10; a.forCareerDrag = 100;
			a.forTazeBro = 5; a.forCaptiveAudience = 3; a.forMeltingPot = 3;
		}

		/// <summary>
		/// With a parent, position is an offset from the parent's position; without one it is a
		/// world position; e.g. (-4, 0.5, 0) under Stage3 at the origin lands at (-4, 0.5, 0).
		/// </summary>
		static GameObject Obj(string name, string tag = "Untagged", Vector3 position = default(Vector3), Transform parent = null)
		{
			GameObject go = new GameObject(name) { tag = tag };
			if (parent != null) go.transform.parent = parent;
			go.transform.position = parent == null ? position : parent.position + position;
			return go;
		}

		static GameObject Solid(GameObject go, Vector3 size) { go.AddComponent<BoxCollider>().size = size; return go; }

		static GameObject Trigger(GameObject go, Vector3 size)
		{
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.size = size;
			// A trigger differs from Solid only in isTrigger.
			box.isTrigger = true;
			return go;
		}

		static void Bound(Component c)
		{
			// Reflection writes the bounds into public fields named leftBound, rightBound,
			// lowerBound and upperBound, so each component passed here needs all four as public
			// float fields, or GetField gives null and SetValue throws.
			foreach (string side in new[] { "leftBound", "rightBound", "lowerBound", "upperBound" })
				c.GetType().GetField(side).SetValue(c, side == "leftBound" ? Left : side == "rightBound" ? Right : side == "lowerBound" ? Lower : Upper);
		}

		static void Clips(GameObject go, params string[] names)
		{
			Animation animation = go.AddComponent<Animation>();
			// Each name gets an empty clip registered under that same name, so the Animation's
			// indexer finds a state for every name listed.
			foreach (string name in names) animation.AddClip(new AnimationClip { name = name }, name);
		}

		// Blank placeholder art for every texture, texture list, sound and skin the inspector would have set:
		// full pages 1000 x 625, everything else 50 x 50.
		static void Art(Component c)
		{
			// Only public instance fields of exactly these types are touched: a field typed
			// Texture2D is left alone.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				// A Texture already set is kept; a texture list, which must already exist, gets
				// three blanks appended named f1, f2, f3 for field f; sound and skin fields are
				// overwritten each time.
				if (f.FieldType == typeof(Texture) && f.GetValue(c) == null) f.SetValue(c, Blank(f.Name));
				else if (f.FieldType == typeof(List<Texture>))
					for (int i = 1; i <= 3; i++) ((List<Texture>)f.GetValue(c)).Add(Blank(f.Name + i));
				else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
				else if (f.FieldType == typeof(GUISkin)) f.SetValue(c, new GUISkin { name = f.Name });
			}
		}

		static Texture Blank(string name)
		{
			// Page size when the name contains "page" in any case, is "screenBase" or starts with
			// "txtPause", "button" or "txtTutorial" (case-sensitive): e.g. "buttonStart" gives
			// 1000 by 625, "logo" 50 by 50.
			bool page = name.IndexOf("page", StringComparison.OrdinalIgnoreCase) >= 0 || name == "screenBase" || name.StartsWith("txtPause")
				|| name.StartsWith("button") || name.StartsWith("txtTutorial");
			return page ? new Texture2D(1000, 625) { name = name } : new Texture2D(50, 50) { name = name };
		}
	}
}
