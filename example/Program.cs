// The start: a console program doing Unity's part. It builds the game scene (Scene.cs), runs the
// engine stand-in's frame loop in game time, 60 frames a second, and reads one command a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string[] size = (args.Length > 0 ? args[0] : "800x480").Split('x');
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Host.Start("playerprefs.txt", int.Parse(size[0]), int.Parse(size[1]));
		Console.WriteLine(Host.Usage);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Host.Run(line);
	}
}

public static class Host
{
	public const string Usage = "commands: wait SECONDS | click NAME | tap NAME | drag NAME VALUE | mouse left|right down|up X Y | mouse move X Y"
		+ " | touch ID began|moved|ended X Y | key space|up|down down|up | send NAME METHOD [ARG] | show | quit";

	/// <summary>Builds the scene, registered as the level "game", and runs its first frame.</summary>
	public static void Start(string prefsFile, int width, int height)
	{
		Engine.Reset(prefsFile, width, height);
		Engine.Level("game", Scene.Build);
		Engine.Load("game");
		Engine.Frame();
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame();
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null) Console.WriteLine("no active object " + name);
		return g;
	}

	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			GameObject g;
			switch (w.Length == 0 ? "" : w[0])
			{
				case "wait":
					Frames((int)Math.Round(Number(w[1]) * 60));
					return;
				case "click":
					if ((g = Find(w[1])) == null) return;
					Input.mousePosition = Camera.main.WorldToScreenPoint(g.transform.position);
					Input.SetMouseButton(0, true);
					Frames(1);
					Input.SetMouseButton(0, false);
					Frames(1);
					return;
				case "tap":
					if ((g = Find(w[1])) == null) return;
					g.SendMessage("OnPress", true);
					Frames(1);
					g.SendMessage("OnPress", false);
					g.SendMessage("OnClick");
					Frames(1);
					return;
				case "drag":
					if ((g = Find(w[1])) == null) return;
					g.GetComponent<UIScrollBar>().scrollValue = Number(w[2]);
					foreach (Transform thumb in g.transform) thumb.gameObject.SendMessage("OnDrag", new Vector2(0, 0));
					Frames(1);
					return;
				case "mouse" when w[1] == "move":
					Input.mousePosition = new Vector3(Number(w[2]), Number(w[3]), 0);
					return;
				case "mouse" when w.Length == 5 && (w[1] == "left" || w[1] == "right") && (w[2] == "down" || w[2] == "up"):
					Input.mousePosition = new Vector3(Number(w[3]), Number(w[4]), 0);
					Input.SetMouseButton(w[1] == "left" ? 0 : 1, w[2] == "down");
					return;
				case "touch":
					var phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[2], true);
					var touch = new Touch { fingerId = int.Parse(w[1]), phase = phase, position = new Vector2(Number(w[3]), Number(w[4])) };
					Input.touches = Input.touches.Append(touch).ToArray();
					return;
				case "key" when new[] { "space", "up", "down" }.Contains(w[1]) && (w[2] == "down" || w[2] == "up"):
					Input.SetKey(w[1], w[2] == "down");
					return;
				case "send":
					if ((g = Find(w[1])) != null) g.SendMessage(w[2], w.Length > 3 ? w[3] : null);
					return;
				case "show":
					Show();
					return;
				case "quit":
					Engine.quit = true;
					return;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
		}
		Console.WriteLine(Usage);
	}

	/// <summary>What the screen shows: labels, sprites, buttons, the start text and one status line.</summary>
	static void Show()
	{
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Behaviour)))
		{
			if (o is UILabel label) Console.WriteLine("label " + label.gameObject.name + ": " + label.text.Replace("\n", "\\n"));
			else if ((o is UISprite || o is UIImageButton) && ((Behaviour)o).enabled) Console.WriteLine((o is UISprite ? "sprite " : "button ") + ((Component)o).gameObject.name);
			else if (o is GUIText text && text.enabled) Console.WriteLine("text " + text.gameObject.name + ": " + text.text);
		}
		Transform player = GameObject.Find("Player").transform, expander = GameObject.Find("expander").transform;
		AudioObject music = AudioController.GetCurrentMusic();
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
			"player x {0:F1} z {1:F1} yscale {2:F2} | lives {3} | score {4} | multi {5} | speed {6} | music {7:F2} | follow {8:F1} | expander x {9:F2} width {10:F2}",
			player.position.x, player.position.z, player.localScale.y, points.lifecount, (int)points.score, points.multiplier,
			MoveBackground.scrollspeed, music == null ? 0 : music.GetComponent<AudioSource>().volume, cameraFollow.camdistance,
			expander.position.x, expander.localScale.x));
	}
}
