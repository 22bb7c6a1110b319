using System;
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
		protected readonly StringWriter log = new StringWriter();

		protected GameTest()
		{
			Engine.Reset();
			foreach (Type t in typeof(Enemy).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				if (t.TypeInitializer != null) t.TypeInitializer.Invoke(null, null);
			}
			Engine.Output = log;
			Scenes.Register();
			Engine.LoadLevel("Start");
		}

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

		protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

		public void Dispose()
		{
			Engine.Output = Console.Out;
			Assert.DoesNotContain("Exception", log.ToString());
		}
	}
}
