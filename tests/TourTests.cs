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

	static void Click(float x, float y)
	{
		Player.Click(x, y);
		Player.Frame();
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

	[Theory]
	[InlineData(760, 600)] // Suivant / Next
	[InlineData(200, 600)] // elsewhere in the window
	public void WelcomeClickOpensNavigationFadingIn(float x, float y)
	{
		IntegrationWindows windows = Start();
		Click(x, y);
		Assert.Equal(1, windows.GetCurrentWindowID());
		Player.Frame();
		Assert.Contains("Label (151, 161, 790, 30) \"Navigation dans l'espace 3D\" size 20 alpha 0", Player.Drawn);
		Assert.True(Shows("DrawTexture", "IntegrationsPics/2-2"));
		Assert.Contains($"Label (169, 404, 199, 100) \"{windows.TextesElements[5].txt}\" size 15 alpha 0", Player.Drawn);
		Assert.Contains($"Label (422, 404, 177, 100) \"{windows.TextesElements[6].txt}\" size 15 alpha 0", Player.Drawn);
		Assert.Contains($"Label (662, 404, 168, 100) \"{windows.TextesElements[4].txt}\" size 15 alpha 0", Player.Drawn);
	}

	[Theory]
	[InlineData(760, 600)] // Entrez / Enter
	[InlineData(200, 600)] // elsewhere in the window
	public void NavigationClickClosesAndTurnsRotationOn(float x, float y)
	{
		IntegrationWindows windows = Start();
		Click(760, 600);
		Click(5, 5);
		Assert.Equal(1, windows.GetCurrentWindowID());
		Assert.False(DragTurns());

		Click(x, y);
		Assert.Equal(-1, windows.GetCurrentWindowID());
		Player.Drag(3, 2);
		Player.Frame();
		Assert.Equal("camera (330, 0, 0), FPS (0, 45, 0)", Rotations());
	}
}
