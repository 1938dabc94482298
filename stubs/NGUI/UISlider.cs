// Stand-in for NGUI 2.x's UISlider, UIPopupList and the UIJoystick add-on (values only; the popup tells its receiver of a new selection).
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float mValue = 1f;
	public float sliderValue { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UIPopupList : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnSelectionChange";

	string mSelection;
	public string selection
	{
		get { return mSelection; }
		set
		{
			if (mSelection == value) return;
			mSelection = value;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
				eventReceiver.SendMessage(functionName, mSelection, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class UIJoystick : MonoBehaviour
{
	public Vector2 position = Vector2.zero;
}
