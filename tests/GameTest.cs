using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine, no save and the example's scenes registered.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		PixelData.LoadData();
		PixelData.paused = PixelData.muteAudio = PixelData.sessionStarted = false;
		Application.isWebPlayer = false;
		Scenes.Register();
	}

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Step();
		Engine.Step();
	}

	protected static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static int Count(string name)
	{
		return Engine.m_objects.Count(o => o.name == name);
	}

	// What the stand-ins print while the action runs.
	protected static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}
}
