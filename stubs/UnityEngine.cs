// Stand-in for the Unity engine and its Android bridge; GameObject.Frame plays one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z);

public record struct Color(float r, float g, float b, float a);

public record WaitForSeconds(float seconds);

public class Object
{
	internal static float now;
	float dieAt = float.MaxValue;

	public static void Destroy(Object obj, float seconds = 0) { obj.dieAt = Math.Min(obj.dieAt, now + seconds); }

	public static implicit operator bool(Object obj) => obj != null && obj.dieAt > now;
}

public class GameObject : Object
{
	static List<GameObject> live = new();
	static List<(IEnumerator routine, float at)> routines = new();
	List<Component> components = new();
	public string name;
	public bool activeSelf = true;
	public Transform transform = new();

	public GameObject(string name = "") { this.name = name; live.Add(this); }

	public T AddComponent<T>() where T : Component, new()
	{
		var component = new T { gameObject = this };
		components.Add(component);
		// Awake and OnEnable run here even on an inactive object, unlike Unity, which waits until
		// the object is active.
		Send(component, "Awake");
		Send(component, "OnEnable");
		return component;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	public void SetActive(bool value) { activeSelf = value; }

	public void SendMessage(string method, object value) { components.ForEach(c => Send(c, method, value)); }

	static void Send(Component component, string method, params object[] args) =>
		component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);

	public static void Frame(float seconds)
	{
		now += seconds;
		var due = routines.FindAll(r => r.at <= now);
		routines.RemoveAll(due.Contains);
		foreach (var obj in live.FindAll(o => o.activeSelf))
			obj.components.ForEach(c => Send(c, "Update"));
		due.ForEach(r => Resume(r.routine));
		live.RemoveAll(o => !o);
	}

	/// <summary>
	/// Coroutines here outlive their object, unlike Unity, which stops them when the object is
	/// destroyed or deactivated.
	/// </summary>
	internal static void Resume(IEnumerator routine)
	{
		if (routine.MoveNext())
			routines.Add((routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Renderer renderer => GetComponent<Renderer>();

	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform { public Vector3 position; }

public class Renderer : Component { public bool enabled; }

public class TextMesh : Component { public string text; public Color color; }

public class MonoBehaviour : Component { public void StartCoroutine(IEnumerator routine) { GameObject.Resume(routine); } }

public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

public static class Application
{
	public static string persistentDataPath = Path.GetTempPath() + "persistentData";

	/// <summary>
	/// Writes fixed bytes at once to persistentDataPath + name, unlike Unity, which captures the
	/// rendered screen.
	/// </summary>
	public static void CaptureScreenshot(string name)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(persistentDataPath + name));
		File.WriteAllBytes(persistentDataPath + name, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR42mNgAAAAAgAB5Sfe/AAAAABJRU5ErkJggg=="));
	}
}

public class AndroidJavaObject : IDisposable
{
	public static List<string> calls = new();

	/// <summary>
	/// Records the call instead of invoking Java as Unity does, and always returns a new object.
	/// </summary>
	public T Call<T>(string method, params object[] args)
	{
		calls.Add(string.Join(" ", args.OfType<string[]>().SelectMany(list => list).Prepend(method)));
		return (T)(object)new AndroidJavaObject();
	}

	public T GetStatic<T>(string field) => Call<T>(field);

	public T CallStatic<T>(string method, params object[] args) => Call<T>(method, args);

	public void CallStatic(string method, params object[] args) { Call<object>(method, args); }

	public void Dispose() { }
}

public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) { } }
