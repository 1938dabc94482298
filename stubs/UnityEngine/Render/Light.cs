// Stand-in for Unity's Light (intensity kept as state; nothing is lit).
namespace UnityEngine
{
	public class Light : Behaviour
	{
		public float intensity = 1f;
	}
}
