// The start: plays the engine host's part. It builds the scenes the game's code expects, runs frames on the
// stand-in loop and takes typed commands, one a line (see README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Starts on the menu scene before reading any input.
		Run("scene menu");
		string line;
		// Reading stops at end of input or at a line that is quit after trimming; every other
		// line, blank ones included, goes to Run.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Run(line);
		// Saved once, on leaving.
		PlayerPrefs.Save();
	}

	public static void Run(string line)
	{
		// At most two parts: the command and everything after the first space, so type a b gives
		// type and a b.
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		switch (words.Length == 0 ? "" : words[0])
		{
			case "left": Press(KeyCode.LeftArrow); break;
			case "right": Press(KeyCode.RightArrow); break;
			case "up": Press(KeyCode.UpArrow); break;
			case "down": Press(KeyCode.DownArrow); break;
			case "ok": Press(KeyCode.Return); break;
			case "back": Press(KeyCode.Escape); break;
			case "click":
				// As in the engine, a touch does not reach a button whose collider is disabled.
				tk2dUIItem button = Host.Objects.Where(g => g.name == rest && g.activeInHierarchy && (g.GetComponent<Collider>() == null || g.GetComponent<Collider>().enabled))
					.Select(g => g.GetComponent<tk2dUIItem>()).FirstOrDefault(b => b != null);
				if (button == null) Console.WriteLine("no active button " + rest);
				else { button.SimulateClick(); Host.Frame(); }
				break;
			case "type":
				// FindObjectOfType returns only an active input.
				tk2dUITextInput input = UnityEngine.Object.FindObjectOfType<tk2dUITextInput>();
				if (input == null) Console.WriteLine("no active text input");
				else input.Text = rest;
				break;
			case "wait":
				// Parsed with the invariant culture, so the decimal point is a dot. Waits over 120
				// s use a 1 s step: wait 300 passes 1, while wait 2 passes 0.05.
				float seconds = float.Parse(rest, CultureInfo.InvariantCulture);
				Host.Step(seconds, seconds > 120 ? 1f : 0.05f);
				break;
			case "scene":
				// Any first word other than game builds the menu; a second word after game is
				// passed as the mission name.
				string[] scene = rest.Split(' ');
				Host.LoadScene();
				if (scene[0] == "game") GameScene.Build(scene.Length > 1 ? scene[1] : null);
				else MenuScene.Build();
				Host.Frame();
				break;
			case "hit":
				string[] hit = rest.Split(' ');
				// The lane defaults to 0 when no X is given.
				GameScene.Hit(hit[0], hit.Length > 1 ? float.Parse(hit[1], CultureInfo.InvariantCulture) : 0);
				Host.Frame();
				break;
			case "look": Look(); break;
			case "": break;
			default: Console.WriteLine("commands: left right up down ok back | click NAME | type TEXT | wait SECONDS | scene menu|game [MISSION] | hit ITEMTYPE X | look | quit"); break;
		}
	}

	static void Press(KeyCode key)
	{
		// Each key press is followed by one frame.
		Host.PressKey(key);
		Host.Frame();
	}

	/// <summary>Prints the active objects with what they show: texts, sprites, buttons.</summary>
	static void Look()
	{
		// The status line appears only while a UIController exists and is active.
		if (UIController.Instance != null && UIController.Instance.gameObject.activeInHierarchy)
			Console.WriteLine("screen: " + UIController.Instance.curBoxType + ", hand on " + UIController.Instance.buttonIndex + " of " + UIController.Instance.boxButtonList.Count);
		// Walks each parentless active object; inactive objects and their children are left out.
		foreach (GameObject root in Host.Objects.Where(g => g.transform.parent == null && g.activeInHierarchy))
			Look(root.transform, "");
	}

	static void Look(Transform t, string indent)
	{
		// Each component present adds its part in this fixed order. A sprite is shown only when it
		// has a name, and a button is marked with the name the click command takes.
		string shows = string.Concat(
			t.GetComponent<TextMesh>() != null ? " \"" + t.GetComponent<TextMesh>().text + "\"" : "",
			t.GetComponent<tk2dTextMesh>() != null ? " \"" + t.GetComponent<tk2dTextMesh>().text + "\"" : "",
			t.GetComponent<EasyFontTextMesh>() != null ? " \"" + t.GetComponent<EasyFontTextMesh>().text + "\"" : "",
			t.GetComponent<tk2dUITextInput>() != null ? " input \"" + t.GetComponent<tk2dUITextInput>().Text + "\"" : "",
			t.GetComponent<tk2dSprite>() != null && t.GetComponent<tk2dSprite>().spriteName != null ? " sprite " + t.GetComponent<tk2dSprite>().spriteName : "",
			t.GetComponent<tk2dUIItem>() != null ? " [click " + t.name + "]" : "");
		Console.WriteLine(indent + t.name + shows);
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeInHierarchy) Look(t.GetChild(i), indent + "  ");
	}
}
