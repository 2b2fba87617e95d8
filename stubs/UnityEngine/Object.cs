// Stand-in for the Unity engine (not the engine): scene objects and their components, with only
// the members the tour's scripts call. Player keeps the scene and runs it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Player.scene.Add(this);
		}

		public static GameObject Find(string name)
		{
			return Player.scene.Find(g => g.name == name);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { name = name, gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour b)
				Player.behaviours.Add(b);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.GetComponent<Transform>();

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###})";
	}

	// Euler angles in degrees, each kept in [0, 360): turns add up axis by axis.
	public class Transform : Component
	{
		public Vector3 eulerAngles { get; private set; }

		/// <summary>
		/// Unity's Rotate composes quaternion turns in local space, so turns on more than one axis
		/// can give other Euler angles than this sum.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Vector3 e = eulerAngles;
			eulerAngles = new Vector3(Wrap(e.x + xAngle), Wrap(e.y + yAngle), Wrap(e.z + zAngle));
		}

		static float Wrap(float angle) => (angle % 360 + 360) % 360;
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Returns nothing, unlike Unity's StartCoroutine, which returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Player.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines()
		{
			Player.StopCoroutines(this);
		}
	}

	public class Camera : Behaviour
	{
		// The camera of the object tagged MainCamera.
		public static Camera main => Player.scene.Find(g => g.tag == "MainCamera")?.GetComponent<Camera>();
		public static Camera mainCamera => main;
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string name, float value) => floats[name] = value;

		public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}
}
