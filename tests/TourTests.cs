using System;
using System.IO;
using System.Xml;
using UnityEngine;
using Xunit;

// The stand-in engine's player, scene and standard output are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TourTests
{
	// The scene as the example builds it, after its first frame.
	static IntegrationWindows Start()
	{
		IntegrationWindows windows = Tour.Build();
		Player.Frame();
		return windows;
	}

	static bool Shows(string kind, string text)
	{
		return Player.Drawn.Exists(l => l.StartsWith(kind + " (") && l.Contains("\"" + text + "\""));
	}

	static string Rotations()
	{
		return "camera " + Camera.main.transform.eulerAngles + ", FPS " + GameObject.Find("FPS").GetComponent<Transform>().eulerAngles;
	}

	static bool DragTurns()
	{
		string before = Rotations();
		Player.Drag(3, 2);
		Player.Frame();
		return Rotations() != before;
	}

	[Fact]
	public void StartShowsWelcomeWithShippedTextsAndFreezesRotation()
	{
		IntegrationWindows windows = Start();
		XmlDocument textes = new XmlDocument();
		textes.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "textes.xml"));
		XmlNodeList outlines = textes.GetElementsByTagName("outline");

		Assert.Equal(0, windows.GetCurrentWindowID());
		Assert.True(Shows("Label", outlines[0].Attributes["text"].Value));
		Assert.True(Shows("Label", outlines[1].Attributes["text"].Value));
		Assert.True(Shows("DrawTexture", "IntegrationsPics/0"));
		Assert.False(DragTurns());
	}
}
