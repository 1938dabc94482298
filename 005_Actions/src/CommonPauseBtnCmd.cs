using UnityEngine;

/// <summary>
/// OnClick is empty, so clicking this button runs nothing here.
/// </summary>
public class CommonPauseBtnCmd : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
	}
	
	private void OnClick()
	{
	}
}
