// The start: a short console program that does Unity's part. It opens level 0, runs the game's
// scripts frame by frame on the stand-ins of stubs/ and takes typed commands until quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// This text is printed at start-up and again after any command that is not understood.
	/// </summary>
	const string Commands = "commands: click NAME, back, wait SECONDS, shoot NAME, touch NAME, look, quit";

	// The button that stands for a method: the press goes through only while it takes clicks.
	static readonly Dictionary<string, string> Buttons = new Dictionary<string, string>
	{
		{ "ClickNext", "btnNext" }, { "ClickRetry", "btnRetry" }, { "PondStartClick", "btnBlue" },
		{ "LakeStartClick", "btnYellow" }, { "RiverStartClick", "btnPurple" }, { "SeaStartClick", "btnGreen" }
	};

	public static void Main()
	{
		// This must be set before LoadLevel, because LoadLevel builds the level by calling
		// LevelBuilder.
		Host.LevelBuilder = Levels.Build;
		Host.LoadLevel(0);
		// This runs the menu's Start and first Update before the first prompt.
		Frame();
		Console.WriteLine(Commands);
		// When input ends, ReadLine returns null, which is read as "quit".
		while (!Host.quit)
			Run(Console.ReadLine() ?? "quit");
	}

	public static void Run(string line)
	{
		// The line splits into at most two parts, the command and the rest. For example, "shoot
		// Fish 1" gives the command "shoot" and the name "Fish 1".
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string name = words.Length > 1 ? words[1].Trim() : "";
		float seconds;
		if (words.Length == 0)
			return;
		// click, shoot and touch need a name. wait needs a number written with a point ("0.5"); it
		// runs round(seconds / Time.deltaTime) frames and stops early on quit, so with a deltaTime
		// of 0.02, "wait 1" runs 50 frames and a zero or negative wait runs none.
		if (words[0] == "click" && name != "")
			Click(name);
		else if (words[0] == "back")
		{
			// Escape is held for one frame, then released, and a second frame runs. Host.Frame
			// clears the released keys at its end, so scripts see the release only during that
			// second frame.
			Host.Press(KeyCode.Escape);
			Frame();
			Host.Release(KeyCode.Escape);
			Frame();
		}
		else if (words[0] == "wait" && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			for (int frames = (int)Math.Round(seconds / Time.deltaTime); frames > 0 && !Host.quit; frames--)
				Frame();
		else if (words[0] == "shoot" && name != "")
			Shoot(name);
		else if (words[0] == "touch" && name != "")
			Touch(name);
		else if (words[0] == "look")
			Look();
		else if (words[0] == "quit")
			Application.Quit();
		else
			Console.WriteLine("unknown command: " + line.Trim() + " (" + Commands + ")");
	}

	// A level just loaded runs its first frame before the next command, as the screen shows it.
	static void Frame()
	{
		// Only one extra frame runs, so if that frame loads yet another level, that level's Start
		// waits for the next command.
		if (Host.Frame())
			Host.Frame();
	}

	static void Click(string name)
	{
		MonoBehaviour script = Levels.Script;
		// Only public, parameterless instance methods declared on the level script's own class
		// count as buttons.
		if (script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) == null)
		{
			Console.WriteLine("no button " + name + " here");
			return;
		}
		string buttonField;
		// A method with no entry in Buttons, or whose script lacks the mapped field, is called
		// with no check.
		if (Buttons.TryGetValue(name, out buttonField) && script.GetType().GetField(buttonField) != null)
		{
			Button button = (Button)script.GetType().GetField(buttonField).GetValue(script);
			if (!button.gameObject.activeInHierarchy || !button.interactable)
			{
				Console.WriteLine(buttonField + " does not take clicks");
				return;
			}
		}
		// MonoBehaviour.Call logs any exception the method throws instead of passing it on, so a
		// failing button does not end the program.
		script.Call(name, null);
		Frame();
	}

	static void Shoot(string name)
	{
		GameObject target = Found(name);
		// The first active object whose name starts with FPSCamera fires. Levels builds every such
		// camera inactive.
		GameObject camera = Host.objects.Find(go => go.name.StartsWith("FPSCamera") && go.activeInHierarchy);
		// Found has already printed why when the target is missing.
		if (target == null)
			return;
		if (camera == null)
		{
			Console.WriteLine("no FPS camera is active: nothing fired");
			return;
		}
		// The bullet starts at the camera and faces the target. AS_Bullet casts its ray in Start,
		// which runs in the frame that follows.
		GameObject bullet = new GameObject("Bullet");
		bullet.transform.position = camera.transform.position;
		bullet.transform.forward = target.transform.position - camera.transform.position;
		bullet.AddComponent<AS_Bullet>();
		Frame();
	}

	static void Touch(string name)
	{
		GameObject target = Found(name);
		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		if (target == null)
			return;
		if (players.Length == 0)
		{
			Console.WriteLine("no Player here");
			return;
		}
		// Every script on the target receives a collision with the first Player found. A target
		// with no OnCollisionEnter only gets the "has no receiver" error logged.
		target.SendMessage("OnCollisionEnter", new Collision { gameObject = players[0] });
		Frame();
	}

	static GameObject Found(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found == null)
			Console.WriteLine("no active object " + name);
		return found;
	}

	// Each active object with what it shows, then what OnGUI drew in the last frame.
	static void Look()
	{
		Console.WriteLine("level " + Application.loadedLevel + ": " + Levels.Names[Application.loadedLevel]);
		foreach (GameObject go in Host.objects)
		{
			if (!go.activeInHierarchy)
				continue;
			Transform t = go.transform;
			// The tag is printed only when it differs from the default "Untagged"; position, scale
			// and rotation likewise appear only when they differ from their defaults.
			string line = "  " + go.name + (go.tag != "Untagged" ? " [" + go.tag + "]" : "");
			if (t.position.magnitude > 0f)
				line += " at " + t.position;
			if ((t.localScale - new Vector3(1f, 1f, 1f)).magnitude > 0f)
				line += " scale " + t.localScale;
			if (t.eulerAngles.magnitude > 0f)
				line += " turned " + t.eulerAngles;
			Text text = go.GetComponent<Text>();
			if (text != null)
				line += " text \"" + text.text + "\"";
			Button button = go.GetComponent<Button>();
			if (button != null)
				line += button.interactable ? " (takes clicks)" : " (locked)";
			Renderer renderer = go.GetComponent<Renderer>();
			if (renderer != null && renderer.material != null)
				line += " material " + renderer.material.name;
			Animation animation = go.GetComponent<Animation>();
			if (animation != null && animation.playing != null)
				line += " playing " + animation.playing;
			AudioSource audio = go.GetComponent<AudioSource>();
			if (audio != null && audio.isPlaying)
				line += " sound " + (audio.clip != null ? audio.clip.name : "playing");
			Rigidbody body = go.GetComponent<Rigidbody>();
			if (body != null && body.useGravity)
				line += " falling";
			DamageManager damage = go.GetComponent<DamageManager>();
			if (damage != null)
				line += " HP " + damage.HP;
			AS_RagdollReplace ragdoll = go.GetComponent<AS_RagdollReplace>();
			if (ragdoll != null && ragdoll.LootAtObject != null)
				line += " looks at " + ragdoll.LootAtObject.name;
			Console.WriteLine(line);
		}
		// Host.Frame clears this list at the start of each frame, so it holds only what OnGUI drew
		// in the last frame.
		foreach (string drawn in Host.drawn)
			Console.WriteLine("  drew " + drawn);
	}
}
