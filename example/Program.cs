// Does the engine's part in a terminal.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Clearing first drops every object of the previous level, so Call and Show see only the new
/// level's objects.
/// </summary>
public static class Program
{
	public static string level;

	public static void Load (string level)
	{
		Program.level = level;
		GameObject.scene.Clear();
		GameObject backdrop = new GameObject(level);
		backdrop.AddComponent<EscToQuit>();
		if (level == "game")
		{
			CursorMove cursor = new GameObject("cursor").AddComponent<CursorMove>();
			cursor.sub = new GameObject("sub");
			cursor.yacht = new GameObject("yacht");
			cursor.winImage = Image("you win");
			cursor.loseImage = Image("you lose");
			cursor.pressSpace = Image("press space");
		}
		else
		{
			backdrop.AddComponent<PressSpaceToLoadGame>().play_intro = level == "title";
			GUITexture text = Image("press space");
			text.gameObject.AddComponent<FlashText>().image = text;
		}
		// Start is sent only after every field above is assigned, so each script's Start already
		// sees its objects and images.
		Call("Start");
	}

	public static void Frame (float seconds, params KeyCode[] keys)
	{
		Time.deltaTime = seconds;
		Input.keys = keys;
		Call("Update");
		// A level asked for by LoadLevel during this Update pass is loaded only after the whole
		// pass, and the request is then cleared so the next frame does not reload it.
		if (Application.levelToLoad != null)
		{
			Load(Application.levelToLoad);
			Application.levelToLoad = null;
		}
	}

	public static string Show ()
	{
		string shown = level + ":";
		foreach (GameObject item in GameObject.scene)
		{
			// All is true for an object with no GUITexture, so a plain object shows whenever its
			// renderer is enabled, as in "title: title (0,0) press space (0,0)".
			if (item.renderer.enabled && item.components.OfType<GUITexture>().All(image => image.enabled))
			{
				shown += " " + item.name + " (" + item.transform.position.x + "," + item.transform.position.y + ")";
			}
		}
		return shown;
	}

	public static void Main ()
	{
		Load("title");
		Console.WriteLine(Show());
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			// A word that parses as a number sets the frame length, which defaults to 0.1 s. Other
			// words are tried as a key with and then without the Arrow suffix, ignoring case. So
			// "0.5 up space" gives Frame(0.5, UpArrow, Space), and unknown words are skipped.
			float seconds = 0.1f, number;
			KeyCode key;
			KeyCode[] keys = { };
			foreach (string word in line.Split(' '))
			{
				if (float.TryParse(word, out number))
				{
					seconds = number;
				}
				else if (Enum.TryParse(word + "Arrow", true, out key) || Enum.TryParse(word, true, out key))
				{
					keys = keys.Append(key).ToArray();
				}
			}
			Frame(seconds, keys);
			Console.WriteLine(Show());
		}
	}

	static GUITexture Image (string name) => new GameObject(name).AddComponent<GUITexture>();

	static void Call (string method)
	{
		// Copying the scripts to an array first lets Start or Update create objects without
		// changing the list being walked; new objects get no call in this pass.
		foreach (MonoBehaviour script in GameObject.scene.SelectMany(item => item.components).OfType<MonoBehaviour>().ToArray())
		{
			script.SendMessage(method);
		}
	}
}
