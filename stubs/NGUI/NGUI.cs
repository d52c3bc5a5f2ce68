// Stand-in for the NGUI widgets and its Localization: labels, sprites, buttons, a scroll bar, a
// clipped panel and fonts, with nothing drawn. It is not NGUI; it holds only what the game and the
// console start call. Taps reach these objects as OnPress/OnClick/OnDrag messages sent by the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class UIFont : UnityEngine.Object
{
	public int size;
	public UIFont(string name, int size) { this.name = name; this.size = size; }
}

public class UILabel : MonoBehaviour
{
	public string text = "";
	public UIFont font;

	/// <summary>The text's size in characters: its longest line by its line count.</summary>
	public Vector2 relativeSize
	{
		get
		{
			string[] lines = text.Split('\n');
			return new Vector2(lines.Max(l => l.Length), lines.Length);
		}
	}

	/// <summary>Sets the label's scale to its font's pixel size.</summary>
	public void MakePixelPerfect()
	{
		transform.localScale = new Vector3(font.size, font.size, 1);
	}
}

public class UISprite : MonoBehaviour
{
}

public class UIImageButton : MonoBehaviour
{
}

public class UIScrollBar : MonoBehaviour
{
	public float scrollValue;
}

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
}

/// <summary>Texts by key from Resources/LANGUAGE.txt beside the program, one "key = value" a line.</summary>
public class Localization
{
	public static Localization instance = new Localization();
	Dictionary<string, string> texts = new Dictionary<string, string>();
	string language;

	public string currentLanguage
	{
		get { return language; }
		set
		{
			language = value;
			texts.Clear();
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", value + ".txt")))
			{
				int i = line.IndexOf('=');
				if (i > 0) texts[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
			}
		}
	}

	/// <summary>The text for the key, or the key itself where the language has none.</summary>
	public static string Localize(string key)
	{
		return instance.texts.TryGetValue(key, out string text) ? text : key;
	}
}
