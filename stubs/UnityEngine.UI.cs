// Stand-in for Unity's UI (UnityEngine.UI): an Image's fill and a Text's string, nothing drawn.
namespace UnityEngine.UI;

public class Image : MonoBehaviour
{
	float fill = 1;
	public float fillAmount { get => fill; set => fill = System.Math.Clamp(value, 0f, 1f); }
}

public class Text : MonoBehaviour { public string text; }
