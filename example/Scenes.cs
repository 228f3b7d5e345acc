// The example's scenes: the objects that the game's Unity scenes would hold for these scripts,
// kept short, with the behaviours' public fields filled. There is no art: an object is its name,
// tag, place and components. Tests load these same scenes.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void MainMenu()
	{
		GameObject menu = new GameObject("mainmenu");
		menu.AddComponent<AudioSource>();
		mainmenu script = menu.AddComponent<mainmenu>();
		script.bubbleClick = Clip("bubbleClick");
		Fill(script, "quitdialog", "helpdialog", "levelselection", "loading", "soundOff");
	}

	public static void Level()
	{
		GameObject game = new GameObject("game");
		pause levels = game.AddComponent<pause>();
		gamecontrol control = game.AddComponent<gamecontrol>();
		Fill(levels, Enumerable.Range(1, 15).Select(n => "level" + n).Concat(new[] { "pausepanel", "loading" }).ToArray());
		Fill(control, "gameoverr", "gamecomplete");
		new GameObject("M24_Gun").AddComponent<Gun>();

		// Under each level three bottles; the bottle sound plays on "other".
		Transform explode = Player.Prefab("explode").transform;
		GameObject other = new GameObject("other");
		other.AddComponent<AudioSource>().clip = Clip("bottlebreak");
		AudioClip hit = Clip("bullethit");
		for (int n = 1; n <= 15; n++) {
			GameObject level = (GameObject)typeof(pause).GetField("level" + n).GetValue(levels);
			for (int i = 1; i <= 3; i++) {
				Hit_Normal bottle = Child($"bottle{n}.{i}", level).AddComponent<Hit_Normal>();
				bottle.gameObject.tag = "a";
				bottle.explode = explode;
				bottle.other = other;
				bottle.HitSound = hit;
			}
		}

		GameObject stop = Child("stop", levels.hurdles);
		stop.tag = "stop";
		stop.AddComponent<Collider>();
		GameObject train2 = Child("train2", levels.hurdles);
		train2.tag = "train";
		train2.AddComponent<Collider>();
		trainmove train = Child("train", levels.hurdles).AddComponent<trainmove>();
		train.speed = 0.1f;
		train.gameover = control.gameoverr;
		train.stophurdle = stop;

		new GameObject("SoundEffectsHelper").AddComponent<SoundEffectsHelper>().blastSound = Clip("blast");
	}

	static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>Gives each GameObject and Text field an object named as the field; the listed ones start inactive.</summary>
	static void Fill(MonoBehaviour behaviour, params string[] inactive)
	{
		foreach (FieldInfo field in behaviour.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) || f.FieldType == typeof(Text))) {
			GameObject g = new GameObject(field.Name);
			g.SetActive(!inactive.Contains(field.Name));
			field.SetValue(behaviour, field.FieldType == typeof(Text) ? g.AddComponent<Text>() : g);
		}
	}
}
