// Stand-in for NGUI 2.x's UIPanel, UIRoot and UICamera (no drawing, no event dispatch: the host sends the clicks).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange = Vector4.zero;
}

public class UIRoot : MonoBehaviour
{
}

public class UICamera : MonoBehaviour
{
}
