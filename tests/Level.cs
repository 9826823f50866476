/*
 * Helpers that the tests bring in with using static. New starts each test on an empty "test" scene
 * with a fixed 0.125 s frame, and the builders register their objects in that scene. Send and
 * Frames deliver messages to the object a component sits on.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// A fresh scene "test", objects for the inspector's fields, and frames.
static class Level
{
	public static void New()
	{
		SceneManager.LoadScene("test");
		(Time.timeScale, Time.captureDeltaTime) = (1, 0.125f);
	}

	public static string LoadedScene => SceneManager.GetActiveScene().name;

	/// <summary>
	/// Objects are inactive unless asked otherwise, so FindObjectOfType skips them.
	/// </summary>
	public static GameObject Object(bool active = false) => LevelScene.Make("object", active);

	public static GameObject[] Objects(int n) => Enumerable.Range(0, n).Select(_ => Object()).ToArray();

	/// <summary>
	/// Each read creates another active object tagged "Player".
	/// </summary>
	public static GameObject Player => new GameObject("car") { tag = "Player" };

	public static T Add<T>() where T : Component, new()
	{
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	public static void Send(this Component c, string message, object value = null) => c.gameObject.SendMessage(message, value);

	public static void Frames(Component c, int n)
	{
		for (int i = 0; i < n; i++) c.Send("Update");
	}
}
