/*
 * Loads the level named by levelName when the pointer event selected by trigger arrives, closing
 * any active network session first.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Load Level On Click")]
public class LoadLevelOnMouse : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnHold,
	}

	public string levelName;
	public Trigger trigger = Trigger.OnClick;
	
	bool isHolded = false;

	void OnHover (bool isOver)
	{
		if ((isOver && trigger == Trigger.OnMouseOver) ||
			(!isOver && trigger == Trigger.OnMouseOut))
			Send();
	}
	
	void OnPress (bool isPressed)
	{
		isHolded = isPressed;
		// One press handler serves two triggers: the down event fires OnPress, the up event fires
		// OnRelease.
		if ((isPressed && trigger == Trigger.OnPress) ||
			(!isPressed && trigger == Trigger.OnRelease))
			Send();
	}
	
	void OnClick () { if (trigger == Trigger.OnClick) Send(); }
	
	void Update(){
		
	}

	void Send ()
	{
		// Ends a server or client connection before the level load is requested.
		if(Network.isServer || Network.isClient)
		{
			Debug.Log("Disconnecting from Server");
			Network.Disconnect();
		}
		ProgressLoadingLevel.loadLevel(this.levelName);
	}
}
