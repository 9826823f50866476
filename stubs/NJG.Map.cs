// Stand-in for the NJG minimap asset: the transform it follows, nothing drawn.
namespace NJG
{
	public class Map : UnityEngine.MonoBehaviour { public UnityEngine.Transform target; }
}
