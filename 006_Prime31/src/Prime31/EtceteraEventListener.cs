/*
 * Empty component that declares no members, so attaching it adds no behavior.
 */
using UnityEngine;

namespace Prime31
{
	public class EtceteraEventListener : MonoBehaviour
	{
	}
}
