// The host's commands, one a line: frames N, tap OBJECT METHOD [VALUE], text OBJECT, pause, resume, quit.
using System;
using UnityEngine;

public static class Commands {
	// Runs one command; false when it is quit.
	public static bool Execute(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? "" : words[0]) {
			case "":
				break;
			case "frames":
				for (int i = int.Parse(words[1]); i > 0; i--) {
					Engine.Frame();
				}
				break;
			case "tap":
				Tap(words);
				break;
			case "text":
				GameObject go = GameObject.Find(string.Join(" ", words, 1, words.Length - 1));
				SpriteText label = go == null ? null : go.GetComponent<SpriteText>();
				Console.WriteLine(label == null ? "no such label" : go.name + ": " + label.Text);
				break;
			case "pause":
				Engine.Pause(true);
				break;
			case "resume":
				Engine.Pause(false);
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("commands: frames N, tap OBJECT METHOD [VALUE], text OBJECT, pause, resume, quit");
				break;
		}
		return true;
	}

	// A button press: the message goes to the active object of that name (the longest name that fits), the
	// value converted to the method's parameter type. The scripts' handlers of plug-in events (…Event) are
	// the device's answers, not buttons, so no tap reaches them.
	static void Tap(string[] words) {
		for (int end = words.Length - 1; end > 1; end--) {
			GameObject target = GameObject.Find(string.Join(" ", words, 1, end - 1));
			if (target != null) {
				if (words[end].EndsWith("Event")) {
					Console.WriteLine(words[end] + " is not a button");
				} else {
					target.SendMessage(words[end], end + 1 < words.Length ? string.Join(" ", words, end + 1, words.Length - end - 1) : null);
				}
				return;
			}
		}
		Console.WriteLine("no such object");
	}
}
