// The start: does Unity's part for the game. It loads the first scene and runs frames of 1/60 s
// while it reads a player's commands, one a line, from standard input (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Sets the default culture to invariant, so number text does not follow the machine's
		// locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		// Prefabs and scenes are registered before the first scene loads.
		Scenes.Register();
		Host.LoadFirstScene();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines whose first word starts with # are skipped without an answer.
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			if (words[0] == "quit") break;
			if (!Command(words)) Console.WriteLine("? " + line);
		}
	}

	static bool Command(string[] words)
	{
		int number;
		switch (words[0])
		{
			case "wait":
				// For example, "wait 0.5" runs the game for half a second.
				Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				return true;
			case "click":
				if (words.Length < 3) return false;
				// Words after the third are joined into one argument, passed as an int when it
				// parses: "click a b 3" passes 3, "click a b two words" passes "two words", and
				// "click a b" passes null.
				string arg = words.Length > 3 ? string.Join(" ", words.Skip(3)) : null;
				Host.Click(words[1], words[2], int.TryParse(arg, out number) ? number : arg);
				return true;
			case "toggle":
				return words.Length == 2 && Host.ClickToggle(words[1]);
			case "key":
				KeyCode key;
				// The word must name a KeyCode member, such as "key Space".
				if (words.Length != 2 || !Enum.TryParse(words[1], out key)) return false;
				Host.PressKey(key);
				return true;
			case "swipe":
				if (words.Length != 2) return false;
				// Each swipe is a fixed 40-unit move, and there is no downward swipe.
				if (words[1] == "left") Host.Swipe(-40, 0);
				else if (words[1] == "right") Host.Swipe(40, 0);
				else if (words[1] == "up") Host.Swipe(0, 40);
				else return false;
				return true;
			case "gui":
				if (words.Length != 2 || !int.TryParse(words[1], out number)) return false;
				Host.ClickGui(number);
				return true;
			case "seed":
				if (words.Length != 2 || !int.TryParse(words[1], out number)) return false;
				UnityEngine.Random.InitState(number);
				return true;
			case "screen":
				Console.Write(Host.Screen());
				return true;
		}
		return false;
	}
}
