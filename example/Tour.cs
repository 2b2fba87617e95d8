// The host's part of the tour: builds in code the scene that the engine would load.
using UnityEngine;

public static class Tour
{
	// "Main Camera" (tagged MainCamera) with the windows and the up-and-down mouse look, and the
	// "FPS" body that turns left and right.
	public static IntegrationWindows Build()
	{
		Player.Clear();
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		IntegrationWindows windows = camera.AddComponent<IntegrationWindows>();
		camera.AddComponent<MouselookrightClick>().axes = MouselookrightClick.RotationAxes.MouseY;
		new GameObject("FPS").AddComponent<MouselookrightClick>();
		return windows;
	}

	// The marker plane of an artwork, made on first use.
	public static HotSpotIntegration Marker(int id)
	{
		GameObject plane = GameObject.Find("HotSpot " + id);
		if (plane != null)
			return plane.GetComponent<HotSpotIntegration>();
		plane = new GameObject("HotSpot " + id);
		plane.AddComponent<Renderer>();
		HotSpotIntegration marker = plane.AddComponent<HotSpotIntegration>();
		marker.IntegrationID = id;
		marker.SayHello();
		return marker;
	}
}
