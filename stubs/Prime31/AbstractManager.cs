// Stand-in for Prime31's AbstractManager, the base of its plugin event managers (no native plugin).
using UnityEngine;

namespace Prime31
{
	public class AbstractManager : MonoBehaviour
	{
	}
}
