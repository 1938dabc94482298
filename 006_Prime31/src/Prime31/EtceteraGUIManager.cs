/*
 * Empty subclass of MonoBehaviourGUI that adds nothing to what it inherits.
 */
using UnityEngine;
using Prime31;

namespace Prime31
{
	public class EtceteraGUIManager : MonoBehaviourGUI
	{
	}
}
