// Stand-in for the Unity engine (not the engine): assets read from the Resources folder beside the
// program, .xml as TextAsset and .png as a Texture2D named by its path.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		// Null when the folder holds no such asset.
		public static Object Load(string path, Type systemTypeInstance)
		{
			bool text = systemTypeInstance == typeof(TextAsset);
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + (text ? ".xml" : ".png"));
			if (!File.Exists(file))
				return null;
			if (text)
				return new TextAsset { name = path, text = File.ReadAllText(file) };
			return new Texture2D(1, 1) { name = path };
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Texture : Object
	{
	}

	// The stand-in draws no pixels, so a texture holds none.
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}

		public void SetPixel(int x, int y, Color color)
		{
		}

		public void Apply()
		{
		}
	}
}
