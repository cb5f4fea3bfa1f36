/*
 * The host's part: loads a scene in the stand-in player (stubs/Player.cs), prints its screen, then
 * takes commands from standard input, printing the new screen and what was played or loaded after
 * each. End of input ends it.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityPlayer;

static class Program
{
	const string Usage = "commands: click N, key NAME|NUMBER, wait SECONDS, load SCENE, quit";

	static void Main(string[] args)
	{
		Player.Load(args.Length > 0 ? args[0] : "t3Scene");
		Print();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			string arg = words.Length > 1 ? words[1].Trim() : "";
			int number;
			float seconds;
			KeyCode key;
			if (words[0] == "click" && int.TryParse(arg, out number))
				Player.Click(number);
			else if (words[0] == "key" && Enum.TryParse(arg, true, out key))
				Player.Key(key);
			else if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				Player.Wait(seconds);
			else if (words[0] == "load" && arg != "")
				Player.Load(arg);
			else if (words[0] == "quit")
			{
				if (Player.Quit())
					return;
			}
			else
			{
				Console.WriteLine(Usage);
				continue;
			}
			Print();
		}
	}

	static void Print()
	{
		Console.WriteLine("== " + Player.Scene);
		foreach (Mark m in Player.Shown)
			Console.WriteLine(m);
		foreach (string s in Player.Log)
			Console.WriteLine("* " + s);
		Player.Log.Clear();
	}
}
