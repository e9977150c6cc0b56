using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays Unity's part for the game on a console: builds the scene, runs its frames and takes the
/// player's input from standard input, a line at a time:
///   down X Y, move X Y, up X Y   the pointer, in pixels of a 1080x1920 screen (0,0 bottom left)
///   press OBJECT METHOD [ARG]    a button press: the method sent to the named object
///   pause, resume                the application goes to the background and comes back
///   wait SECONDS                 time passes
/// Arguments: [SAVE_FOLDER] [SEED].
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Application.persistentDataPath = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BlockPuzzleJewel");
		Directory.CreateDirectory(Application.persistentDataPath);
		if (args.Length > 1) UnityEngine.Random.InitState(int.Parse(args[1]));
		// The Facebook account signed in on the device.
		Facebook.Unity.FB.Profile = new System.Collections.Generic.Dictionary<string, object> { { "id", "1000" }, { "first_name", "Sam" }, { "birthday", "1990" }, { "gender", "female" } };
		start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0 || word[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			play(word);
		}
		Host.Send("OnApplicationQuit");
	}

	/// <summary>Builds the scene, and runs it as the player starts an app on Android, until the
	/// board has settled.</summary>
	public static void start()
	{
		Host.Reset();
		VALVONIXExampleScene.build();
		Host.RunFrame();
		Host.Send("OnApplicationFocus", true);
		Host.Send("OnApplicationPause", false);
		Host.Run(2);
	}

	/// <summary>Plays one line and the frames that it needs.</summary>
	public static void play(string[] word)
	{
		switch (word[0])
		{
		case "down":
		case "move":
		case "up":
			Host.SetPointer(new Vector2(float.Parse(word[1]), float.Parse(word[2])), word[0] != "up");
			// A press waits for the piece to lift; a release for it to land, lines to clear and
			// the game over panel, if any, to come up.
			Host.Run(word[0] == "down" ? 0.25f : word[0] == "up" ? 2.5f : Host.step);
			break;
		case "press":
			GameObject target = GameObject.Find(word[1]);
			if (target) target.SendMessage(word[2], word.Length > 3 ? word[3] : null);
			else Console.WriteLine("no active object named " + word[1]);
			Host.Run(0.5f);
			break;
		case "pause":
		case "resume":
			Host.Send("OnApplicationFocus", word[0] == "resume");
			Host.Send("OnApplicationPause", word[0] == "pause");
			Host.RunFrame();
			break;
		case "wait":
			Host.Run(float.Parse(word[1]));
			break;
		default:
			Console.WriteLine("unknown input: " + string.Join(" ", word));
			break;
		}
	}
}
