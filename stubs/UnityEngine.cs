// A stand-in for the Unity engine: only the members that the game and its host call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
	public float x, y, z;

	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public static Vector3 operator - (Vector3 a) => a * -1;
	public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

public class Object
{
	public string name;

	/// <summary>
	/// Makes a fresh GameObject that carries only the original's name and copies no components,
	/// unlike Unity, which clones the object with its components and adds "(Clone)" to the name.
	/// </summary>
	public static Object Instantiate (Object original) => new GameObject(original.name);
}

public class GameObject : Object
{
	public static List<GameObject> scene = new List<GameObject>();
	public List<Component> components = new List<Component>();
	public Transform transform = new Transform();
	public Renderer renderer;

	public GameObject (string name)
	{
		this.name = name;
		renderer = AddComponent<Renderer>();
		scene.Add(this);
	}

	public T AddComponent<T> () where T : Component, new()
	{
		T component = new T { gameObject = this };
		components.Add(component);
		return component;
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public bool enabled = true;
	public Transform transform => gameObject.transform;
}

public class Renderer : Component { }

public class GUITexture : Component { }

public class MonoBehaviour : Component
{
	// Calls a script's private Start or Update, as the engine does.
	public void SendMessage (string method)
	{
		GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
	}
}

public class Transform
{
	public Vector3 position;
	public Vector3 up = new Vector3(0, 1, 0);
	public Vector3 right = new Vector3(1, 0, 0);

	public void Translate (Vector3 t) => position = new Vector3(position.x + t.x, position.y + t.y, position.z + t.z);
}

public static class Random
{
	static System.Random random = new System.Random();

	public static int Range (int min, int max) => random.Next(min, max);
}

public static class Time { public static float deltaTime; }

public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Space, Escape }

public static class Input
{
	public static KeyCode[] keys = { };

	public static bool GetKey (KeyCode key) => Array.IndexOf(keys, key) >= 0;
	/// <summary>
	/// True in every frame the key is held, unlike Unity, where GetKeyDown is true only in the
	/// frame the key goes down.
	/// </summary>
	public static bool GetKeyDown (KeyCode key) => GetKey(key);
}

public static class Application
{
	public static string levelToLoad;
	public static bool quit;

	public static void LoadLevel (string name) => levelToLoad = name;
	public static void Quit () => quit = true;
}

public static class Resources
{
	public static Object Load (string path) => File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab")) ? new Object { name = path } : null;
}
