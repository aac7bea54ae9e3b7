// Stand-in for the HUDText add-on of NGUI as this game changed it: Add shows a floating text over its
// target for its stay time and a second of fading, with the game's FontSetting. Nothing is drawn; the
// host prints what is on screen.
using UnityEngine;
using System.Collections.Generic;

public class FontSetting
{
	public int fontSize;
	public Color fontColor = Color.white;
	public UILabel.Effect fontEffect;
}

public class HUDText : MonoBehaviour
{
	public class Entry
	{
		public string text;
		public Color color;
		public float until;
		public Transform target;
	}

	const float fadeTime = 1f;
	readonly List<Entry> entries = new List<Entry>();

	public void Add(object text, Color color, float stayDuration, Transform target, bool follow, FontSetting fontSetting)
	{
		entries.Add(new Entry { text = text.ToString(), color = fontSetting != null ? fontSetting.fontColor : color, until = Time.time + stayDuration + fadeTime, target = target });
	}

	// The texts still on screen, oldest first.
	public List<Entry> visible
	{
		get
		{
			entries.RemoveAll(e => e.until < Time.time);
			return entries;
		}
	}
}

public class HUDRoot : MonoBehaviour
{
	static public GameObject go;

	void Awake()
	{
		go = gameObject;
	}
}
