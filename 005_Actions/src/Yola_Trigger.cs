/*
 * While a Player-tagged collider is inside this trigger, sends SetYolaControls true to
 * GUI_Manager.MapGUIGO, if set, and false on exit; no receiver is required.
 */
using UnityEngine;

public class Yola_Trigger : MonoBehaviour {

	void OnTriggerEnter(Collider OtherCollider){
		if (OtherCollider.CompareTag("Player") && GUI_Manager.MapGUIGO){
			GUI_Manager.MapGUIGO.SendMessage("SetYolaControls", true, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void OnTriggerExit(Collider OtherCollider){
		if (OtherCollider.CompareTag("Player") && GUI_Manager.MapGUIGO){
			GUI_Manager.MapGUIGO.SendMessage("SetYolaControls", false, SendMessageOptions.DontRequireReceiver);
		}
	}
}
