// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): loading a scene by name drops
// the objects of the one before.
namespace UnityEngine.SceneManagement;

public struct Scene { public string name; }

public static class SceneManager
{
	static Scene active;
	public static Scene GetActiveScene() => active;
	public static void LoadScene(string sceneName) { Object.scene.Clear(); active.name = sceneName; }
}
