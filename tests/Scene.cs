using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds scene objects the way a loaded scene holds them; every test starts on an empty scene.
public abstract class Scene
{
	protected Scene() { Host.Reset(); }

	protected static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	protected static void Click(float x, float y)
	{
		Host.Press(x, y);
		Host.Release();
	}

	protected static Sprite NewSprite(int w = 70, int h = 70) { return Sprite.Create(new Texture2D(w, h), new Rect(0, 0, w, h), new Vector2(0.5f, 0.5f)); }

	protected static AudioClip Clip(float length = 1, string name = "clip") { return new AudioClip(name, length); }

	// What the engine printed while action ran.
	protected static string Printed(Action action)
	{
		TextWriter was = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try { action(); } finally { Console.SetOut(was); }
		return w.ToString();
	}
}
