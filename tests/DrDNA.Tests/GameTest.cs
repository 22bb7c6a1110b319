using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using DrDNA.Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DrDNA.Tests
{
	// Each test starts as a new process would: engine, stored preferences and the game's static fields anew,
	// the example's scenes registered and "Start" loaded. A script exception fails the test.
	public abstract class GameTest : IDisposable
	{
		/// <summary>
		/// Collects all engine output; Dispose fails the test if it holds "Exception".
		/// </summary>
		protected readonly StringWriter log = new StringWriter();

		// The game's static fields as a new process has them (all plain values).
		static readonly Dictionary<FieldInfo, object> firstValues = typeof(Enemy).Assembly.GetTypes()
			.Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly)
			.ToDictionary(f => f, f => f.GetValue(null));

		/// <summary>
		/// Tests share one engine and static state, so they run one at a time. Statics are restored
		/// before Start loads, so nothing the scene runs sees an earlier test's values.
		/// </summary>
		protected GameTest()
		{
			Engine.Reset();
			foreach (KeyValuePair<FieldInfo, object> field in firstValues) field.Key.SetValue(null, field.Value);
			Engine.Output = log;
			Scenes.Register();
			Engine.LoadLevel("Start");
		}

		/// <summary>
		/// Each line is one command, run in the given order.
		/// </summary>
		protected void Play(params string[] lines) { foreach (string line in lines) Program.Run(line); }

		protected string Screen()
		{
			StringWriter w = new StringWriter();
			Program.Show(w);
			return w.ToString();
		}

		// From the title page into the arena, the first-run overlay skipped.
		protected void StartGame()
		{
			Play("mouse 800 275", "click", "mouse 500 75", "click");
		}

		// Nothing comes in by itself: the arena's spawners are switched off.
		protected void Quiet()
		{
			Find<AnimalSpawner>("Main Camera").enabled = false;
			Find<pickUpSpawner>("Pick-up Spawner").enabled = false;
		}

		// A creature from the example's prefabs, standing still at (x, z) unless given a speed.
		protected static Enemy Put(Enemy.creatureType type, float x, float z, float speed = 0)
		{
			GameObject go = (GameObject)UnityEngine.Object.Instantiate(Scenes.Creatures[type], new Vector3(x, 0, z), Quaternion.identity);
			Enemy enemy = go.GetComponent<Enemy>();
			// A speed of 0 keeps the creature where it was put, so positions in tests stay fixed.
			enemy.enemySpeed = speed;
			return enemy;
		}

		// The burst a DNA bomb leaves where it lands, from the doctor's bomb.
		protected static GameObject BombBlast() { return GameObject.FindWithTag("Player").GetComponent<DrController>().bombPrefab.GetComponent<bombProjectile>().explosion; }

		// The pointer over the floor point (x, z).
		protected static string At(float x, float z)
		{
			// There are 50 pixels per floor unit, with (0, 0) at (500, 312.5): At(3, -1) gives
			// "mouse 650 262.5". The invariant culture keeps the decimal point a '.'.
			return string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", 500 + 50 * x, 312.5f + 50 * z);
		}

		protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

		public void Dispose()
		{
			// Output goes back to the console before the check, so a failing check does not leave
			// the engine writing to this log.
			Engine.Output = Console.Out;
			Assert.DoesNotContain("Exception", log.ToString());
		}
	}
}
