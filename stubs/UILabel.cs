// Stand-in for NGUI's UILabel: its text, nothing drawn.
public class UILabel : UnityEngine.MonoBehaviour { public string text; }
