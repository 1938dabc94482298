// The start example: what Unity does when it loads a scene, and no more. Each named MonoBehaviour goes on a new
// GameObject, its unset public object fields get blank placeholders (as a scene links objects), then the frames run
// with the input given (one item a frame, from the second frame on), and the log, the scene loads and the GUI of the last frame are printed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		List<string> entries = new List<string>();
		int frames = 60;
		bool server = false;
		List<Action> input = new List<Action>();
		for (int i = 0; i < args.Length; i++)
		{
			string value = i + 1 < args.Length ? args[i + 1] : null;
			switch (args[i])
			{
				case "--frames": frames = int.Parse(value); i++; break;
				case "--press": input.Add(() => Host.Press(value)); i++; break;
				case "--type": input.Add(() => Host.TypeText(value)); i++; break;
				case "--click": input.Add(() => Host.Click(value)); i++; break;
				case "--server": server = true; break;
				default: entries.Add(args[i]); break;
			}
		}
		if (server) Config.SERVER_URL = GameServer.Start();
		if (entries.Count == 0) { LicenceGate(); return Run(frames, input); }
		Assembly game = typeof(Config).Assembly;
		foreach (string entry in entries)
		{
			Type type = game.GetTypes().FirstOrDefault(t => t.Name == entry && typeof(MonoBehaviour).IsAssignableFrom(t));
			if (type == null) { Console.Error.WriteLine("No MonoBehaviour named " + entry); return 2; }
			GameObject holder = new GameObject(entry);
			holder.SetActive(false);
			Component script = holder.AddComponent(type);
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) && !(UnityEngine.Object)f.GetValue(script))
					f.SetValue(script, Host.Placeholder(f.FieldType, f.Name));
			holder.SetActive(true);
		}
		return Run(frames, input);
	}

	// The first scene: the key field, the wrong-answer label and the OK button that carries enterCDKey.
	static void LicenceGate()
	{
		GameObject key = new GameObject("Key", typeof(BoxCollider), typeof(UILabel), typeof(UIInput));
		key.GetComponent<UIInput>().label = key.GetComponent<UILabel>();
		GameObject wrong = new GameObject("WrongAnswer", typeof(UILabel), typeof(UILabelDynamic), typeof(Animation));
		wrong.GetComponent<UILabel>().text = "Wrong answer";
		wrong.animation.clip = new AnimationClip { name = "WrongAnswerShake", length = 1f };
		GameObject ok = new GameObject("OK", typeof(BoxCollider));
		ok.SetActive(false);
		enterCDKey gate = ok.AddComponent<enterCDKey>();
		gate.cdkeylabel = key.GetComponent<UILabel>();
		gate.wrongAnswer = wrong.GetComponent<UILabel>();
		ok.SetActive(true);
	}

	static int Run(int frames, List<Action> input)
	{
		for (int frame = 0; frame < frames; frame++)
		{
			if (frame >= 1 && frame <= input.Count) input[frame - 1]();
			Host.Frame();
		}
		lock (GameServer.Profiles)
			foreach (string answer in GameServer.Answered) Console.WriteLine("--- server answered: " + answer);
		Console.WriteLine("--- scene loads: " + (Host.Loads.Count == 0 ? "none" : string.Join(", ", Host.Loads)));
		foreach (Animation a in UnityEngine.Object.FindObjectsOfType<Animation>())
			if (a.isPlaying) Console.WriteLine("--- playing: " + a.name + " " + a.clip?.name);
		Console.WriteLine("--- GUI of the last frame:");
		Console.WriteLine(Host.Screen());
		return 0;
	}
}
