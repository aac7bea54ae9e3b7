// Stand-in for NGUI, the game's UI library: widgets keep their text, sprite, texture, colour and size
// with nothing drawn; a grid lays out its children; a listener's onClick is raised by the host when
// it clicks an object.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline }
	public string text = "";
	public int fontSize = 20;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	// No atlas here, so the sprite keeps its size.
	public void MakePixelPerfect() { }
}

public class UITexture : UIWidget
{
	[SerializeField] Texture texture;
	public Material material;
	// Without its own texture it shows its material's.
	public Texture mainTexture
	{
		get { return texture != null ? texture : (material != null ? material.mainTexture : null); }
		set { texture = value; }
	}
	public void SetDimensions(int w, int h) { width = w; height = h; }
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;
}

public class UISlider : MonoBehaviour
{
	float mValue;
	// Held between 0 and 1, as NGUI's slider does.
	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}

public class UIButton : MonoBehaviour
{
	public GameObject tweenTarget;
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200;
	public float cellHeight = 200;
	public int maxPerLine;

	// Lays the active children out in cells, row by row.
	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf) continue;
			int x = maxPerLine > 0 ? i % maxPerLine : i;
			int y = maxPerLine > 0 ? i / maxPerLine : 0;
			child.localPosition = new Vector3(x * cellWidth, -y * cellHeight, 0);
			i++;
		}
	}
}

public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.zero;
	public Vector3 to = Vector3.one;
	public float duration = 0.3f;
	float startTime;

	// Enabled while it plays, off when done.
	public void Play()
	{
		startTime = Time.time;
		transform.localScale = from;
		enabled = true;
	}

	void Update()
	{
		float t = Mathf.Clamp01((Time.time - startTime) / duration);
		transform.localScale = from + (to - from) * t;
		if (t >= 1) enabled = false;
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;
}

public static class NGUITools
{
	// Instantiates the prefab under the parent, at local zero with scale one, keeping its name.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		go.name = prefab.name;
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go;
	}
}
