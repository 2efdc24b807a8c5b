// The host's part, in Unity's place: starts the game at level 0 and turns typed commands into the input, frames and
// physics contacts that Unity would hand the scripts; prints the loads, sounds, URLs and the quit as they happen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Every line the host prints goes through this delegate; setting it to a list's Add, as the
	/// tests do, collects the output instead of writing it to the console.
	/// </summary>
	public static Action<string> Print = Console.WriteLine;

	/// <summary>
	/// Preferences are read before level 0 loads so its scripts see the saved game; the loader must
	/// be set before LoadLevel calls it; one frame runs the scripts' Start, and Events then prints
	/// the load and any sounds.
	/// </summary>
	public static void Start(string prefsFile)
	{
		PlayerPrefs.Load(prefsFile);
		Engine.quit = false;
		Engine.loader = Scenes.Load;
		Engine.LoadLevel(0);
		Engine.Frame();
		Events();
	}

	static bool Number(string s, out float value)
	{
		// Invariant culture makes "0.5" parse on any machine; a decimal comma fails, and the
		// command then falls through to the usage line.
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static void Frames(float seconds)
	{
		// Rounds to whole 0.02 s frames: "wait 3" runs 150 frames, while 0.01 s gives 0.5, which
		// rounds to even and runs none; the loop stops early once the game quits.
		int n = (int)Math.Round(seconds / Engine.deltaTime);
		for (int i = 0; i < n && !Engine.quit; i++) Engine.Frame();
	}

	// Runs one command; false when the game has ended.
	public static bool Run(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Everything after the first word, inner spaces kept, so "click NUEVA PARTIDA" queues the
		// click "NUEVA PARTIDA".
		string rest = w.Length > 1 ? line.Trim().Substring(w[0].Length).Trim() : "";
		switch (w.Length == 0 ? "" : w[0])
		{
			case "": break;
			case "show": Show(); break;
			case "click":
				GUI.click = rest;
				GUI.clicked = false;
				// This frame's OnGUI takes the queued click; if no button consumed it, clicked
				// stays false. The second frame draws the screen the click led to.
				Engine.Frame();
				if (!GUI.clicked) Print("no button " + rest);
				Engine.Frame();
				break;
			case "type": GUI.typed = rest; Engine.Frame(); Engine.Frame(); break;
			// Any word after "key" presses Escape, the only key that can be pressed.
			case "key": Input.pressed.Add(KeyCode.Escape); Engine.Frame(); Engine.Frame(); break;
			// A guard that fails, such as a missing or non-numeric time, falls through to default
			// and prints the usage line.
			case "hold" when w.Length > 2 && Number(w[2], out float held): Input.held.Add(w[1]); Frames(held); Input.held.Clear(); break;
			case "touch" when w.Length > 3 && Number(w[1], out float x) && Number(w[2], out float y) && Number(w[3], out float touched):
				Input.touches.Add(new Touch { position = new Vector2(x, y) });
				Frames(touched);
				Input.touches.Clear();
				// One more frame with no touch lets the scripts see the release.
				Engine.Frame();
				break;
			case "wait" when w.Length > 1 && Number(w[1], out float waited): Frames(waited); break;
			case "hit": Contact(rest, "OnCollisionEnter"); break;
			case "leave": Contact(rest, "OnCollisionExit"); break;
			case "quit": return false;
			default: Print("commands: show, click TEXT, type TEXT, key escape, hold KEY SECONDS, touch X Y SECONDS, wait SECONDS, hit TAG, leave TAG, quit"); break;
		}
		Events();
		// False once the game has called Quit, even when the command itself was something else.
		return !Engine.quit;
	}

	// Unity's physics: the player's collider starts or stops touching a collider tagged tag.
	static void Contact(string tag, string message)
	{
		// Only the first player_controller in the live scene gets the contact.
		player_controller player = Engine.Find<player_controller>();
		if (player == null)
		{
			Print("no player");
			return;
		}
		GameObject other = Engine.FindWithTag(tag);
		// With no live object of that tag, one is made at the player's position and stays live, so
		// a later hit with the same tag reuses it.
		if (other == null)
		{
			other = new GameObject(tag) { tag = tag };
			other.transform.position = player.transform.position;
			Engine.Add(other);
		}
		Collider collider = other.GetComponent<Collider>() ?? (Collider)other.AddComponent(typeof(Collider));
		// Sent with a Collision argument, so only a player method taking one is called; without
		// one nothing happens, yet the two frames still run.
		Engine.Send(player, message, new Collision(collider));
		Engine.Frame();
		Engine.Frame();
	}

	static void Show()
	{
		foreach (GUI.Draw d in GUI.drawn) Print("  " + d);
		foreach (GameObject go in Engine.live) Print("  object " + go.name + (go.tag == "Untagged" ? "" : " [" + go.tag + "]") + " at " + go.transform.position);
	}

	static void Events()
	{
		// Identical events are merged in order of first appearance, so three "sound x" print as
		// "sound x (x3)"; clearing afterwards makes each print once.
		foreach (IGrouping<string, string> e in Engine.events.GroupBy(e => e))
			Print(e.Key + (e.Count() > 1 ? " (x" + e.Count() + ")" : ""));
		Engine.events.Clear();
	}
}
