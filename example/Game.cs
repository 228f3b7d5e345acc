// The start: does the Unity player's part for these scripts. It loads "mainmenu", then reads the
// typed commands of the README from standard input, one a line, and runs a frame after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game runs the example: Main starts the player on "mainmenu", then hands each line of standard
/// input to Do until Application.Quit sets Player.quit or input ends. Do splits a line into words,
/// runs the named command against the live scene, and then advances frames. Blank and unknown lines
/// run no frame. Shoot and Show are helpers for the "shoot" and "show" commands.
/// </summary>
public static class Game
{
	public static void Main()
	{
		Start();
		string line;
		while (!Player.quit && (line = Console.ReadLine()) != null) {
			Do(line);
		}
	}

	/// <summary>Starts the player afresh; build index 1 holds a scene that none of these scripts loads.</summary>
	public static void Start() => Player.Start(("mainmenu", Scenes.MainMenu), (null, null), ("tortezo", Scenes.Level));

	public static void Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string arg = words.ElementAtOrDefault(1);
		int frames = 1;
		// A "key" or "wait" whose argument fails to parse matches no case, so it falls to default,
		// prints the line and runs no frame.
		switch (words.FirstOrDefault()) {
		case null:
			return;
		case "key" when Enum.TryParse(arg, out KeyCode key):
			Player.Press(key);
			break;
		case "click":
			// This takes the first behaviour, in object order, that declares a public
			// parameterless instance method of that name. A missing argument searches for an empty
			// name and finds none.
			var button = Player.Behaviours().Select(b => (b, method: b.GetType().GetMethod(arg ?? "", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes)))
				.FirstOrDefault(m => m.method != null);
			if (button.method == null) {
				Console.WriteLine("no button calls " + arg);
			} else {
				button.method.Invoke(button.b, null);
			}
			break;
		case "shoot":
			Shoot(GameObject.Find(arg ?? ""));
			break;
		case "touch":
			GameObject trigger = GameObject.Find(arg ?? "");
			Collider other = GameObject.Find(words.ElementAtOrDefault(2) ?? "")?.GetComponent<Collider>();
			if (trigger == null || other == null) {
				Console.WriteLine("no such trigger or collider");
			} else {
				Player.Touch(trigger, other);
			}
			break;
		case "wait" when double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds):
			// For example, "wait 1" gives 1 / 0.02 = 50 frames, and "wait 0" still runs one.
			frames = Math.Max(1, (int)Math.Round(seconds / Player.frame));
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			return;
		}
		for (int i = 0; i < frames; i++) {
			Player.Frame();
		}
	}

	/// <summary>The gun fires one bullet, which hits the object where it stands.</summary>
	static void Shoot(GameObject target)
	{
		Gun gun = GameObject.Find("M24_Gun")?.GetComponent<Gun>();
		if (gun == null || target == null) {
			Console.WriteLine("no gun, or nothing of that name to shoot");
		} else if (gun.Clip <= 0) {
			Console.WriteLine("the clip is empty");
		} else {
			gun.Clip--;
			SoundEffectsHelper.Instance.MakeBlastSound();
			// The hit lands at the target's own position. A target without AS_BulletHiter still
			// costs a round and a blast sound.
			target.GetComponent<AS_BulletHiter>()?.OnHit(new RaycastHit { point = target.transform.position }, new AS_Bullet());
		}
	}

	static void Show()
	{
		Console.WriteLine("scene: " + Player.scenes[Application.loadedLevel].name);
		GameObject[] active = Player.objects.Where(g => g.activeInHierarchy).ToArray();
		Console.WriteLine("active: " + string.Join(", ", active.Select(g => g.name)));
		Console.WriteLine("hud: " + string.Join(", ", active.Select(g => g.GetComponent<Text>()).Where(t => t != null).Select(t => t.gameObject.name + " " + t.text)));
		Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
		Console.WriteLine($"timeScale {Time.timeScale}, volume {AudioListener.volume}, audio paused {AudioListener.pause}");
	}
}
