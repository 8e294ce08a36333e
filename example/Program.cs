// The engine's part, done in code for the stand-in in stubs/: it builds each scene's objects as its
// scene file would hold them, runs frames, and hands on taps, keys and hits read from standard input.
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		Engine.build = Build;
		Engine.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		while (!Engine.quit && (line = System.Console.ReadLine()) != null) Command(line);
	}
	
	// The scene table: 0 the main menu, 1 to 17 a level, 18 the last text, 19 "particle".
	public static int Build(object level) {
		int index = level as string == @"particle" ? 19 : (int)level;
		if (index == 0) {
			Add(new GameObject(@"Main Camera"), typeof(pauseGame1), typeof(ChartBoost), typeof(CallLeadbolt), typeof(LeadboltAd), typeof(mainhelp), typeof(showScore));
			new GameObject(@"Score").AddComponent<GUIText>();
		} else if (index <= 17) {
			Add(new GameObject(@"Main Camera"), typeof(gamEnd));
			GameObject.Find(@"admob").active = false;
			GameObject walker = new GameObject(@"walker");
			Add(walker, typeof(scene1));
			walker.AddComponent<Animation>();
		} else {
			Add(new GameObject(@"Main Camera"), index == 18 ? typeof(lasttext) : typeof(scene1LevelClear));
		}
		return index;
	}
	
	// Adds the scripts, their fields filled as an inspector would: a blank placeholder named after the field.
	static void Add(GameObject obj, params System.Type[] scripts) {
		foreach (System.Type type in scripts) {
			Component script = obj.AddComponent(type);
			foreach (FieldInfo field in type.GetFields()) {
				if (field.FieldType == typeof(Transform)) field.SetValue(script, new GameObject(field.Name).transform);
				if (typeof(Texture).IsAssignableFrom(field.FieldType)) field.SetValue(script, new Texture2D { name = field.Name });
				if (field.FieldType == typeof(GUISkin)) field.SetValue(script, new GUISkin { name = field.Name, customStyles = new GUIStyle[] { new GUIStyle() } });
			}
		}
	}
	
	// One command, then at least one frame.
	public static void Command(string line) {
		string[] words = line.Split(' ');
		switch (words[0]) {
			case @"tap":
				Engine.tap = new Vector3(int.Parse(words[1]), int.Parse(words[2]), 0);
				break;
			case @"key":
				KeyCode key = System.Enum.Parse<KeyCode>(words[1]);
				Engine.down = key;
				Engine.Frame();
				Engine.up = key;
				break;
			case @"head":
				Engine.Send(@"headValue", int.Parse(words[1]));
				break;
			case @"body":
				Engine.Send(@"bodyValue", int.Parse(words[1]));
				break;
			case @"shoot":
				Engine.Send(@"OnCollisionEnter", new Collision { other = new GameObject(@"bullet") { tag = @"Bullet" }.transform });
				break;
			case @"wait":
				for (int frames = (int)System.Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Time.deltaTime); frames > 1; frames--) Engine.Frame();
				break;
		}
		Engine.Frame();
	}
}
