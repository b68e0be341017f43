// Stand-in for the NGUI library: only the members the game's scripts call, doing the plain work.
// Localization reads the game's table, Resources/Localization.csv: a header "KEY,English" and a
// "key,text" row a key.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1.0f;
}

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = new Color(1, 1, 1, 1);
}

public class UILocalize : MonoBehaviour { }

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public Color defaultColor = new Color(1, 1, 1, 1);
	public Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1);
	public State state { get; private set; }

	public void SetState(State state, bool immediate)
	{
		this.state = state;
	}
}

public class UIButton : UIButtonColor { }

/// <summary>
/// Runs tweenFactor toward 1 (forward) or 0 (reverse) over duration seconds.
/// </summary>
public class UITweener : MonoBehaviour
{
	public float duration = 1.0f;
	public float tweenFactor;
	public AnimationOrTween.Direction direction { get; private set; }

	public void PlayForward()
	{
		direction = AnimationOrTween.Direction.Forward;
	}

	public void PlayReverse()
	{
		direction = AnimationOrTween.Direction.Reverse;
	}

	void Update()
	{
		tweenFactor = Mathf.Clamp01(tweenFactor + (int)direction * Time.deltaTime / duration);
	}
}

public class TweenAlpha : UITweener { }

public class TweenPosition : UITweener { }

/// <summary>
/// The centred child is the first at start; CenterOn centres another, as a swipe does.
/// </summary>
public class UICenterOnChild : MonoBehaviour
{
	public GameObject centeredObject;

	void Start()
	{
		centeredObject = transform.m_children.Select(t => t.gameObject).FirstOrDefault();
	}

	public void CenterOn(Transform target)
	{
		centeredObject = target.gameObject;
	}
}

public static class Localization
{
	static Dictionary<string, string> m_table;

	/// <summary>
	/// A key the table lacks gives the key back.
	/// </summary>
	public static string Get(string key)
	{
		if(m_table == null) { m_table = Tables.Read("Localization.csv"); }
		string text;
		return m_table.TryGetValue(key, out text) ? text : key;
	}
}

static class Tables
{
	// Reads "key,text" lines of a file in Resources/, skipping the header.
	internal static Dictionary<string, string> Read(string file)
	{
		return File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", file)).Skip(1)
			.Select(l => l.Split(',', 2)).ToDictionary(p => p[0], p => p[1]);
	}
}
