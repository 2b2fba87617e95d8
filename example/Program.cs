// The start of the tour: builds the scene, runs a frame and prints it, then runs one command a
// line from standard input and prints the last frame after each:
//   click X Y | drag DX DY | wait S | open ID [hd] | fadein ID | fadeout ID
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

IntegrationWindows windows = Tour.Build();
List<HotSpotIntegration> markers = new List<HotSpotIntegration>();
Player.Frame();
Print();
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	try
	{
		float a = float.Parse(w[1], CultureInfo.InvariantCulture);
		switch (w[0])
		{
			case "click": Player.Click(a, float.Parse(w[2], CultureInfo.InvariantCulture)); break;
			case "drag": Player.Drag(a, float.Parse(w[2], CultureInfo.InvariantCulture)); break;
			case "wait":
				for (int i = 1; i < Math.Round(a / Time.deltaTime); i++)
					Player.Frame();
				break;
			case "open": windows.ShowWindowFromID((int)a, w.Length > 2 && w[2] == "hd"); break;
			case "fadein":
			case "fadeout":
				HotSpotIntegration marker = Tour.Marker((int)a);
				if (!markers.Contains(marker))
					markers.Add(marker);
				if (w[0] == "fadein")
					marker.FadeIn(marker.gameObject);
				else
					marker.FadeOut(marker.gameObject);
				break;
			default: throw new FormatException();
		}
	}
	catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
	{
		Console.WriteLine("commands: click X Y, drag DX DY, wait S, open ID [hd], fadein ID, fadeout ID");
		continue;
	}
	Player.Frame();
	Print();
}

void Print()
{
	foreach (string drawn in Player.Drawn)
		Console.WriteLine("  " + drawn);
	Console.WriteLine("window " + windows.GetCurrentWindowID() + ", camera " + Camera.main.transform.eulerAngles + ", FPS " + GameObject.Find("FPS").GetComponent<Transform>().eulerAngles);
	foreach (HotSpotIntegration m in markers)
		Console.WriteLine("marker " + m.IntegrationID + ": _Cutoff " + m.GetComponent<Renderer>().material.GetFloat("_Cutoff").ToString("0.###", CultureInfo.InvariantCulture)
			+ ", fading " + m.IsFading() + ", " + m.GetCurrentFadeMode());
}
