// The start: does the host's part for the scripts in src/. It builds the scenes in code, runs their
// frames on the engine stand-in (stubs/UnityEngine.cs) and takes a person's taps as typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Player {
	public static void Main(string[] args) {
		Console.OutputEncoding = Encoding.UTF8;
		Console.Write(Start(args));
		for (string line; !Engine.HasQuit && (line = Console.ReadLine()) != null;) {
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			Console.Write(Run(line));
		}
	}

	// A new run on mainmenu: KEY=VALUE presets a saved int, --screen WxH sets the screen.
	public static string Start(params string[] args) {
		Engine.Reset();
		foreach (var scene in scenes) Engine.Scenes[scene.Key] = scene.Value;
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--screen") {
				var size = args[++i].Split('x');
				Screen.width = int.Parse(size[0]);
				Screen.height = int.Parse(size[1]);
			}
			else {
				var pref = args[i].Split('=');
				PlayerPrefs.SetInt(pref[0], int.Parse(pref[1]));
			}
		}
		Engine.Load("mainmenu");
		Engine.Frame();
		return Report();
	}

	// One command; a tap or escape frame is followed by one more, so the screen shows what it led to.
	public static string Run(string command) {
		var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.FirstOrDefault()) {
				case "tap": Engine.Frame(Number(words[1]), Number(words[2])); break;
				case "escape": Engine.Frame(escapeKey: true); break;
				case "wait":
					for (int n = (int)Math.Round(Number(words[1]) * 60); n > 0 && !Engine.HasQuit; n--) Engine.Frame();
					return Report();
				default: return Usage;
			}
			if (!Engine.HasQuit) Engine.Frame();
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			return Usage;
		}
		return Report();
	}
	const string Usage = "commands: tap X Y, escape, wait S\n";
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	// What happened (a repeated line once, with its count), then the screen of the last frame.
	static string Report() {
		var text = new StringBuilder();
		foreach (var line in Engine.Output.GroupBy(l => l))
			text.AppendLine("  " + line.Key + (line.Count() > 1 ? " (x" + line.Count() + ")" : ""));
		Engine.Output.Clear();
		text.AppendLine("screen: " + Engine.Scene + " (" + Screen.width + "x" + Screen.height + ")");
		foreach (var drawn in Engine.Drawn) text.AppendLine("  " + drawn);
		var active = Engine.Objects.Where(g => g.activeInHierarchy)
			.Select(g => g.name == "Main Camera" ? g.name + " (turn y " + g.transform.eulerAngles.y + ")" : g.name);
		text.AppendLine("  objects: " + string.Join(", ", active));
		return text.ToString();
	}

	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> {
		["mainmenu"] = () => { Add("Sound", typeof(Sound), typeof(Ads)); Add("Main Menu", typeof(Main_Menu), typeof(Ads)); },
		["selectMode"] = () => Add("Select Mode", typeof(SelectMode_Script), typeof(Ads)),
		["mission"] = Mission, ["mission_N"] = Mission,
		["Level1"] = Level, ["Level2"] = Level, ["Level3"] = Level, ["Level4"] = Level,
		["Game"] = Game, ["Game_N"] = Game,
	};

	static void Mission() {
		((MissionSelection)Add("Mission Selection", typeof(MissionSelection), typeof(Ads))).birds = Objects("Bird ", 4, null);
	}
	static void Level() { Add("Level Selection", typeof(LevelSelection), typeof(Ads)); }
	static void Game() {
		var handler = (Level_Handler)Add("Level Handler", typeof(Level_Handler), typeof(MissionHandler));
		handler.Mission = Objects("Mission ", 4, null);
		handler.Level_Mission_01 = Objects("Mission 1 Level ", 8, handler.Mission[0]);
		handler.Level_Mission_02 = Objects("Mission 2 Level ", 8, handler.Mission[1]);
		handler.Level_Mission_03 = Objects("Mission 3 Level ", 8, handler.Mission[2]);
		handler.Level_Mission_04 = Objects("Mission 4 Level ", 8, handler.Mission[3]);
		Add("Main Camera", typeof(cameraMovement));
		((mobilebuttons)Add("Controls", typeof(mobilebuttons))).forMobile = true;
	}

	// An object with these components; returns the first. Empty art fields get blank placeholders named after the field.
	static Component Add(string name, params Type[] components) {
		var gameObject = new GameObject(name);
		var added = components.Select(gameObject.AddComponent).ToList();
		foreach (var c in added)
			foreach (var field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				if (field.GetValue(c) != null) continue;
				if (field.FieldType == typeof(GUIStyle)) field.SetValue(c, new GUIStyle { name = field.Name });
				else if (typeof(Object).IsAssignableFrom(field.FieldType)) {
					var blank = (Object)Activator.CreateInstance(field.FieldType);
					blank.name = field.Name;
					field.SetValue(c, blank);
				}
			}
		return added[0];
	}
	static GameObject[] Objects(string name, int count, GameObject parent) {
		return Enumerable.Range(1, count).Select(i => {
			var o = new GameObject(name + i);
			o.transform.parent = parent?.transform;
			return o;
		}).ToArray();
	}
}
