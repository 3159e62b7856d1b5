// The start (stands in for the engine's player on a phone): a console program that builds the levels, runs frames at 1/30 s, feeds typed input and prints what the GUI drew.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Player
{
	/// <summary>
	/// Reads --seed, --prefs and a script path, starts the engine on MainMenu with one frame, then
	/// runs each line of the script (or console) as a command until quit or end of input; blank and
	/// # lines are skipped, malformed ones print Bad command.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			int seed = 0; string prefs = null, script = null;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
				else if (args[i] == "--seed" && i + 1 < args.Length) seed = int.Parse(args[++i], CultureInfo.InvariantCulture);
				else script = args[i];
			}
			Start(seed, prefs);
			TextReader input = script != null ? new StreamReader(script) : Console.In;
			string line;
			while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
				if (!Execute(line)) break;
			return 0;
		}

		public static void Start(int seed, string prefsFile)
		{
			Engine.Reset(seed, prefsFile);
			Levels.RegisterAll();
			Engine.LoadLevelNow("MainMenu");
			Engine.Frame();
		}

		static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

		// Runs one command line; false on quit or once the game has quit.
		public static bool Execute(string line)
		{
			if (Engine.QuitRequested) return false;
			var p = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (p.Length == 0 || p[0].StartsWith("#")) return true;
			try
			{
				switch (p[0].ToLowerInvariant())
				{
					case "wait": Engine.Wait(F(p[1])); break;
					case "click": Engine.Click(F(p[1]), F(p[2])); break;
					case "swipe": Engine.Swipe(F(p[1]), F(p[2]), F(p[3]), F(p[4])); break;
					case "key": Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), p[1], true)); break;
					case "send":
						{
							string rest = line.TrimStart().Substring(4).TrimStart();
							int a = rest.IndexOf(' '); string obj = a < 0 ? rest : rest.Substring(0, a);
							rest = a < 0 ? "" : rest.Substring(a + 1).TrimStart();
							int b = rest.IndexOf(' '); string method = b < 0 ? rest : rest.Substring(0, b);
							string arg = b < 0 ? null : rest.Substring(b + 1);
							Engine.Send(obj, method, arg);
							break;
						}
					case "screen": Console.Write(Engine.ScreenText()); break;
					case "quit": return false;
					default: Console.WriteLine("Unknown command: " + line.Trim()); break;
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("Bad command: " + line.Trim());
			}
			return !Engine.QuitRequested;
		}
	}
}
