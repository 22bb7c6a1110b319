// The start: registers the scenes, loads "Start", then plays frames from an input script on standard input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace DrDNA.Example
{
	public static class Program
	{
		public static void Main()
		{
			// Register runs first so that "Start" and the other four scene names have builders
			// when a level is loaded.
			Scenes.Register();
			Engine.LoadLevel("Start");
			string line;
			while ((line = Console.In.ReadLine()) != null) Run(line);
		}

		// One line of the input script.
		public static void Run(string line)
		{
			// Runs of spaces count as one separator, and blank lines and lines starting with # are
			// skipped.
			string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) return;
			switch (w[0])
			{
				case "mouse": Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0); break;
				case "click":
					// A click takes two frames: Fire1 is held for one Step and released for the
					// next, so the press and the release each land in their own frame.
					Input.SetButton("Fire1", true); Engine.Step();
					Input.SetButton("Fire1", false); Engine.Step();
					break;
				case "press": Input.SetButton(w[1], true); break;
				case "release": Input.SetButton(w[1], false); break;
				case "axis": Input.SetAxis("Horizontal", Number(w[1])); Input.SetAxis("Vertical", Number(w[2])); break;
				// "wait N" runs N steps; zero or a negative count runs none.
				case "wait": for (int i = int.Parse(w[1]); i > 0; i--) Engine.Step(); break;
				case "show": Show(Engine.Output); break;
				case "message":
					GameObject target = GameObject.Find(w[1]);
					if (target == null) Engine.Output.WriteLine("No object named " + w[1]);
					else target.SendMessage(w[2], string.Join(" ", w.Skip(3)));
					break;
				default: Engine.Output.WriteLine("Unknown command: " + line); break;
			}
		}

		// The last frame: a header, each GUI call, then each active root object with its direct children.
		public static void Show(TextWriter o)
		{
			// The invariant culture keeps numbers like 0.5 written with a dot, whatever the
			// locale.
			o.WriteLine(string.Format(CultureInfo.InvariantCulture, "frame {0} scene {1} timeScale {2} volume {3}",
				Engine.frameCount, Application.loadedLevelName, Time.timeScale, AudioListener.volume));
			foreach (string call in GUI.drawn) o.WriteLine("  " + call);
			foreach (GameObject go in Engine.Live().Where(go => go.transform.parent == null))
			{
				// Engine.Live is walked again for each root to find its direct children, so
				// grandchildren are not listed.
				string children = string.Join(", ", Engine.Live().Where(c => c.transform.parent == go.transform).Select(c => c.name));
				o.WriteLine("  object " + go.name + " [" + go.tag + "] " + go.transform.position + (children.Length > 0 ? " children: " + children : ""));
			}
		}

		static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	}
}
