// Stand-in for Prime31's MonoBehaviourGUI, the base of its demo screens (draws nothing).
using UnityEngine;

namespace Prime31
{
	public class MonoBehaviourGUI : MonoBehaviour
	{
	}
}
