/*
 * Toggles a log window and its scaffold panel, and shows short-lived hint items for pedia
 * articles. Toggle flips both panels and disables the player control script while the window is
 * visible, so input goes to the window; OnEnable always starts with both panels hidden.
 * HintForArticle builds one hint under centerAnchor from an article's image and text, replacing
 * the previous hint.
 */
using System;
using UnityEngine;

public class LogWindowController : MonoBehaviour
{
	public playerControlScript control;
	public Transform windowPanel;
	public Transform scaffoldPanel;
	public Transform centerAnchor;
	public GameObject itemPrefab;
	
	private GameObject lastHintObj;
	
    private void OnEnable()
	{
		if (windowPanel != null) {
			windowPanel.gameObject.SetActiveRecursively (false);
		}
		if (scaffoldPanel != null) {
			scaffoldPanel.gameObject.SetActiveRecursively (false);
		}
	}

	private void Update()
	{
		
	}
	
	public void Toggle()
	{
		// Looked up again on every toggle, so the field follows whichever playerControlScript
		// exists at that moment.
		control = FindObjectOfType(typeof(playerControlScript)) as playerControlScript;
		if (scaffoldPanel != null) {
			scaffoldPanel.gameObject.SetActiveRecursively(!scaffoldPanel.gameObject.active);
		}
		
		if (windowPanel != null) {
			windowPanel.gameObject.SetActiveRecursively(!windowPanel.gameObject.active);
			if (control != null) {
				control.enabled = !windowPanel.gameObject.active;
			}
			// Turning the grandparent off and on again makes Unity send OnDisable and then
			// OnEnable to the components beneath it.
			windowPanel.transform.parent.parent.gameObject.active = false;
			windowPanel.transform.parent.parent.gameObject.active = true;
		}
	}
	
	public void HintForArticle (VCityPedia.Article article)
	{
		if (lastHintObj != null) {
			Destroy(lastHintObj, 0.1f);
		}
		
		if (centerAnchor != null && itemPrefab != null) {
			GameObject item = Instantiate(itemPrefab) as GameObject;
			
			UISlicedSprite sprite = item.GetComponentInChildren<UISlicedSprite>();
			UILabel label = item.GetComponentInChildren<UILabel>();
			UIPanel sv = item.GetComponentInChildren<UIPanel>();
			
			if (item != null && sprite != null && label != null && sv != null)
			{
				item.transform.parent = centerAnchor;
				item.transform.localScale = new Vector3(1f, 1f, 1f);
				item.transform.localPosition = Vector3.zero;
				
				// Takes the second '/' segment and drops its extension: "Icons/Well.png" splits
				// into "Icons" and "Well.png", then "Well", giving sprite name "well".
				string[] splitted = article.Image.Split('/');
				string[] splitted2 = splitted[1].Split('.');
				sprite.spriteName = splitted2[0].ToLower();
				
				label.text = article.Text;
			}
			
			lastHintObj = item;
			// Each hint removes itself after ten seconds, and a newer hint removes it after 0.1
			// seconds.
			Destroy(item.gameObject, 10f);
		}
	}
}
