using System;
using System.Globalization;
using UnityEngine.UI;

/// <summary>
/// The start: does the host's part. It builds the game scene, runs its frames and takes the
/// player's input as typed commands, one a line, until the input ends or the menu is loaded.
/// </summary>
public static class Program {

	public static void Main () {
		Console.WriteLine ("commands: wait S | goto NAME | click inventory|missions|loot|use|drop|cancel|close|disable|slot ROW COLUMN | drive | walk | show");
		GameScene scene = new GameScene (Console.WriteLine);
		string line;
		while (!scene.MenuLoaded && (line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				Run (scene, words);
			} catch (Exception e) {
				// As the engine does, a failed command is logged and the game goes on.
				Console.WriteLine ("? " + line + " (" + e.Message + ")");
			}
		}
	}

	private static void Run (GameScene scene, string[] words) {
		switch (words.Length == 0 ? "" : words [0]) {
		case "wait":
			scene.Wait (float.Parse (words [1], CultureInfo.InvariantCulture));
			break;
		case "goto":
			if (!scene.Goto (words [1])) {
				Console.WriteLine ("nothing named " + words [1] + " in the world");
			}
			break;
		case "click":
			Button button = words [1] == "slot" ? scene.Slot (int.Parse (words [2]), int.Parse (words [3])) : scene.buttons [words [1]];
			if (!scene.Click (button)) {
				Console.WriteLine (words [1] + " can't be pressed now");
			}
			break;
		case "drive":
		case "walk":
			scene.gameManager.playerstate = words [0] == "drive" ? "driving" : "walking";
			break;
		case "show":
			Console.Write (scene.Show ());
			break;
		default:
			Console.WriteLine ("? " + string.Join (" ", words));
			break;
		}
	}
}
