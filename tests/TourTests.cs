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

	// Welcome, Next, then Enter: the tour as a visitor enters it, with rotation on.
	static IntegrationWindows Enter()
	{
		IntegrationWindows windows = Start();
		// The same point is Next on the welcome window and Enter on the navigation window, as the
		// theories below check, so two clicks here reach window -1.
		Click(760, 600);
		Click(760, 600);
		return windows;
	}

	/// <summary>
	/// Frame clears the pending click at its end, so a click no Button takes is dropped rather than
	/// carried to a later frame.
	/// </summary>
	static void Click(float x, float y)
	{
		Player.Click(x, y);
		Player.Frame();
	}

	/// <summary>
	/// Runs round(seconds × 64) frames. For example, Wait(1.1f) gives round(70.4) = 70 frames, or
	/// 1.09375 s of game time.
	/// </summary>
	static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
			Player.Frame();
	}

	/// <summary>
	/// Console.Out is restored in finally even if the action throws. Debug.Log and
	/// Application.ExternalEval write to standard output, so their lines come back as this string.
	/// </summary>
	static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	/// <summary>
	/// The text must appear between double quotes, so a shorter text that is only the start of a
	/// longer label does not match.
	/// </summary>
	static bool Shows(string kind, string text)
	{
		return Player.Drawn.Exists(l => l.StartsWith(kind + " (") && l.Contains("\"" + text + "\""));
	}

	static string Rotations()
	{
		return "camera " + Camera.main.transform.eulerAngles + ", FPS " + GameObject.Find("FPS").GetComponent<Transform>().eulerAngles;
	}

	/// <summary>
	/// Reports whether either object turned during one frame of dragging by 3 and 2.
	/// </summary>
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
		// The label texts are read from the shipped Resources/textes.xml, so the test follows that
		// file rather than fixed strings.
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
		// One more frame draws the navigation window; its labels still log alpha 0, as the fade-in
		// has only begun.
		Player.Frame();
		Assert.Contains("Label (151, 161, 790, 30) \"Navigation dans l'espace 3D\" size 20 alpha 0", Player.Drawn);
		Assert.True(Shows("DrawTexture", "IntegrationsPics/2-2"));
		// Entries 5, 6 and 4 of TextesElements sit left to right at x 169, 422 and 662, all at y
		// 404.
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
		// A click at (5, 5) must leave the navigation window open and rotation off, so closing
		// depends on where the click lands.
		Click(5, 5);
		Assert.Equal(1, windows.GetCurrentWindowID());
		Assert.False(DragTurns());

		Click(x, y);
		Assert.Equal(-1, windows.GetCurrentWindowID());
		Player.Drag(3, 2);
		Player.Frame();
		// With sensitivity 15, the FPS body yaws 3 × 15 = 45. The camera pitches -(2 × 15) = -30,
		// which Transform wraps to 330.
		Assert.Equal("camera (330, 0, 0), FPS (0, 45, 0)", Rotations());
	}

	[Fact]
	public void PopUpShowsTheArtworkAndFreezesRotation()
	{
		IntegrationWindows windows = Enter();
		windows.ShowWindowFromID(113, true);
		Player.Frame();
		Assert.Contains("DrawTexture (177, 139, 330, 350) \"IntegrationsPics/113\" size 0 alpha 0", Player.Drawn);
		Assert.True(Shows("Label", "Dimensions: 80 X 80 cm"));
		Assert.True(Shows("Label", "Année: 1962"));
		Assert.True(Shows("Label", "Salle: 2"));
		Assert.Contains("Label (522, 256, 325, 150) \"A square canvas of evening blues over a quiet harbour.\" size 18 alpha 0", Player.Drawn);
		Assert.False(DragTurns());

		// 150 and 153 leave out dimensions, year and room, and the description moves up.
		windows.ShowWindowFromID(150, true);
		Player.Frame();
		// Without the three detail labels, the picture keeps its x, y and width but grows from 350
		// to 458.889 high. The description rises 47 pixels, from y 256 to 209.
		Assert.Contains("DrawTexture (177, 139, 330, 458.889) \"IntegrationsPics/150\" size 0 alpha 0", Player.Drawn);
		Assert.DoesNotContain(Player.Drawn, l => l.Contains("Dimensions") || l.Contains("Année") || l.Contains("Salle"));
		Assert.Contains("Label (522, 209, 325, 150) \"An installation of found objects gathered along the coast.\" size 18 alpha 0", Player.Drawn);
	}

	[Theory]
	[InlineData(113, 45)] // under 10 characters
	[InlineData(120, 30)] // under 14
	[InlineData(150, 25)] // 14 or more
	public void PopUpTitleSizeFollowsItsLength(int id, int fontSize)
	{
		IntegrationWindows windows = Start();
		windows.ShowWindowFromID(id, false);
		Player.Frame();
		// The title comes from the lookup, so only the font size depends on the data; the rect
		// stays (522, 129, 340, 50).
		string title = windows.GetIntegrationInfoFromID(id.ToString()).title;
		Assert.Contains($"Label (522, 129, 340, 50) \"{title}\" size {fontSize} alpha 0", Player.Drawn);
	}

	[Fact]
	public void HighResolutionCallsThePageAndCloses()
	{
		IntegrationWindows windows = Enter();
		windows.ShowWindowFromID(113, true);
		Player.Frame();
		// One page call is printed, with the id in quotes, and the pop-up then closes with
		// rotation back on.
		Assert.Equal("page: ShowIntegrationInBrowser('113')" + Environment.NewLine, Output(() => Click(600, 610)));
		Assert.Equal(-1, windows.GetCurrentWindowID());
		Assert.True(DragTurns());

		windows.ShowWindowFromID(113, false);
		Player.Frame();
		Assert.False(Shows("Button", "Découvrir en Haute Résolution"));

		// Application.platform is static, but Tour.Build goes through Player.Clear, which sets it
		// back to WindowsWebPlayer for the next test.
		Application.platform = RuntimePlatform.Android;
		windows.ShowWindowFromID(113, true);
		Player.Frame();
		Assert.False(Shows("Button", "Découvrir en Haute Résolution"));
	}

	[Theory]
	[InlineData(845, 125)] // close button
	[InlineData(300, 300)] // elsewhere in the pop-up
	public void PopUpClickClosesAndTurnsRotationOn(float x, float y)
	{
		IntegrationWindows windows = Enter();
		windows.ShowWindowFromID(120, true);
		Player.Frame();
		// Both the close button and a point elsewhere in the pop-up must close it.
		Click(x, y);
		Assert.Equal(-1, windows.GetCurrentWindowID());
		Assert.True(DragTurns());
	}

	[Fact]
	public void WindowFadesInOverOneSecond()
	{
		IntegrationWindows windows = Start();
		windows.ShowWindowFromID(120, false);
		Player.Frame();
		Assert.Contains(Player.Drawn, l => l.EndsWith("\"Harbour Light\" size 30 alpha 0"));
		// 32 frames of 1/64 s bring the logged alpha to 0.5, and 32 more to 1.
		Wait(0.5f);
		Assert.Contains(Player.Drawn, l => l.EndsWith("\"Harbour Light\" size 30 alpha 0.5"));
		Wait(0.5f);
		Assert.Contains(Player.Drawn, l => l.EndsWith("\"Harbour Light\" size 30 alpha 1"));
	}

	[Fact]
	public void LookupTakesTheFirstMatchAndGivesNullsForAnUnknownID()
	{
		IntegrationWindows windows = Start();
		// Appending a second entry with id 113 must not change the result: the lookup returns the
		// first match.
		windows.IntegrationElements.Add(new IntegrationWindows.IntegrationInfo { id = "113", title = "Second entry" });
		Assert.Equal("Blue Hour", windows.GetIntegrationInfoFromID("113").title);

		// An unknown id gives an entry whose id, title and desc are null, not an exception.
		IntegrationWindows.IntegrationInfo unknown = windows.GetIntegrationInfoFromID("999");
		Assert.Null(unknown.id);
		Assert.Null(unknown.title);
		Assert.Null(unknown.desc);
	}

	[Fact]
	public void MarkerRampsCutoffBothWaysAndIgnoresARepeat()
	{
		Start();
		HotSpotIntegration marker = null;
		// Making the marker on first use prints one line with its id.
		Assert.Equal("Plane ID : 120" + Environment.NewLine, Output(() => marker = Tour.Marker(120)));
		Material material = marker.GetComponent<Renderer>().material;

		marker.FadeIn(marker.gameObject);
		Player.Frame();
		// In the frame after FadeIn, _Cutoff is still 0 while the marker already reports fading
		// in.
		Assert.Equal(0f, material.GetFloat("_Cutoff"));
		Assert.True(marker.IsFading());
		Assert.Equal(HotSpotIntegration.FadeMode.FadeModeIn, marker.GetCurrentFadeMode());
		// After 64 frames _Cutoff is 0.5, so a full ramp from 0 to 1 takes about two seconds.
		Wait(1);
		Assert.Equal(0.5f, material.GetFloat("_Cutoff"));
		// A second FadeIn mid-ramp must not restart it: 70 more frames reach 1 and end the fade,
		// where a restart from 0 would reach only about 0.55.
		marker.FadeIn(marker.gameObject);
		Wait(1.1f);
		Assert.Equal(1f, material.GetFloat("_Cutoff"));
		Assert.False(marker.IsFading());

		// FadeOut ramps the same way from 1 down to 0.
		marker.FadeOut(marker.gameObject);
		Player.Frame();
		Assert.Equal(1f, material.GetFloat("_Cutoff"));
		Assert.Equal(HotSpotIntegration.FadeMode.FadeModeOut, marker.GetCurrentFadeMode());
		Wait(1);
		Assert.Equal(0.5f, material.GetFloat("_Cutoff"));
		Wait(1.1f);
		Assert.Equal(0f, material.GetFloat("_Cutoff"));
		Assert.False(marker.IsFading());
		marker.FadeIn(marker.gameObject);
		Wait(1);
		// A FadeOut issued one second into a fade-in must still be fading 1.5 s later.
		marker.FadeOut(marker.gameObject);
		Wait(1.5f);
		Assert.True(marker.IsFading());
	}
}
