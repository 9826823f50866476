// Stand-in for the Unity engine (UnityEngine), which does not run here: the members the scripts call,
// plus the few a host needs to create objects and drive frames. No rendering, physics or sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	internal static List<GameObject> scene = new List<GameObject>();
	/// <summary>
	/// Only null converts to false. In Unity, a destroyed object also converts to false.
	/// </summary>
	public static implicit operator bool(Object o) => !ReferenceEquals(o, null);
	public static T FindObjectOfType<T>() where T : Object =>
		scene.Where(g => g.activeSelf).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
}

public class GameObject : Object
{
	readonly List<Component> components = new List<Component>();
	public string name, tag = "Untagged";
	public bool activeSelf { get; private set; } = true;
	public Transform transform { get; }
	public GameObject(string name) { this.name = name; scene.Add(this); transform = AddComponent<Transform>(); }
	public void SetActive(bool value) => activeSelf = value;
	public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	/// <summary>
	/// A message that no script on the object handles does nothing here. Unity's SendMessage logs
	/// an error by default when no receiver exists.
	/// </summary>
	public void SendMessage(string methodName, object value = null)
	{
		foreach (var script in components.OfType<MonoBehaviour>().ToList())
		{
			var m = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(script, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component { public bool enabled = true; }
public class MonoBehaviour : Behaviour { }
public class Rigidbody : Component { public bool isKinematic; public RigidbodyConstraints constraints; }
public enum RigidbodyConstraints { FreezeAll = 126 }
public class Collider : Component { public bool enabled = true; }
public class BoxCollider : Collider { }
public class Collision { public GameObject gameObject; }

public class Transform : Component
{
	Transform parent;
	public Vector3 position;
	public Quaternion rotation;
	public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
	public void SetParent(Transform p) => parent = p;
	public Transform Find(string n) =>
		scene.Select(g => g.transform).FirstOrDefault(t => t.parent == this && t.gameObject.name == n);
	/// <summary>
	/// worldUp is ignored here and roll is always 0. Unity uses worldUp to orient the transform.
	/// </summary>
	public void LookAt(Vector3 worldPosition, Vector3 worldUp) => rotation = Quaternion.LookRotation(worldPosition - position);
}

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}

// Holds Euler angles, each in 0..360; enough for these callers.
public struct Quaternion
{
	public Vector3 eulerAngles;
	public static Quaternion Euler(Vector3 e) =>
		new Quaternion { eulerAngles = new Vector3(Mathf.Repeat360(e.x), Mathf.Repeat360(e.y), Mathf.Repeat360(e.z)) };
	public static Quaternion LookRotation(Vector3 d) => Euler(new Vector3(
		-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180 / MathF.PI, MathF.Atan2(d.x, d.z) * 180 / MathF.PI, 0));
}

public static class Mathf
{
	internal static float Repeat360(float a) => (a % 360 + 360) % 360;
	// Critically damped approach to target over Time.deltaTime, the short way round.
	public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime)
	{
		target = current + (Repeat360(target - current + 180) - 180);
		float omega = 2 / smoothTime, x = omega * Time.deltaTime, exp = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
		float change = current - target, temp = (currentVelocity + omega * change) * Time.deltaTime;
		currentVelocity = (currentVelocity - omega * temp) * exp;
		return target + (change + temp) * exp;
	}
}

public static class Time
{
	public static float timeScale = 1, captureDeltaTime;
	public static float deltaTime => captureDeltaTime * timeScale;
}

public static class PlayerPrefs
{
	static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
	public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
	public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Application { public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name); }
public static class SystemInfo { public static int graphicsMemorySize, systemMemorySize; }
public static class AudioListener { public static bool pause; }

public static class QualitySettings
{
	static int level;
	public static void SetQualityLevel(int index) => level = index;
	public static int GetQualityLevel() => level;
}
