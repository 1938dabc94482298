/*
 * Lists the pedia articles whose ids are saved in the profile and lets the user drag the list
 * vertically inside a clipped panel. Reload rebuilds the children on start and on every enable;
 * Update positions the first child and stacks the rest below it by their own UIPanel clip heights,
 * scaled to world units.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ScrollContent : MonoBehaviour
{
	public UIRoot root;
	public UICamera camera;
	
	public GameObject itemPrefab;
	
	private UIPanel itemsRoot;
	
	private Vector3 lastMousePosition;
	private Vector3 dragMousePosition;
	private bool drag;
	private float top;

	private void Start()
	{
		itemsRoot = GetComponent<UIPanel>();
		
		top = transform.position.y;
		Reload();
	}
	
	private void OnEnable()
	{
		Reload();
	}
	
	private void Reload()
	{
		RemoveChildren();
		
		VCityPedia pedia = Resources.Load("data", typeof(VCityPedia)) as VCityPedia;
		
		string ids = ProfilePrefs.GetString("Articles", string.Empty);
		// Ids are stored comma-separated; items follow pedia order, not saved order, and the break
		// means a repeated id yields one item.
		string[] articles = ids.Split(new char[]{','});
		
		if (pedia != null)
		{
			foreach (VCityPedia.Article article in pedia.articles)
			{
				foreach (string entry in articles)
				{
					if (string.IsNullOrEmpty(entry))
					{
						continue;
					}
					
					if (entry != article.Id)
					{
						continue;
					}
					
					GameObject item = Instantiate(itemPrefab) as GameObject;
					
					UISlicedSprite sprite = item.GetComponentInChildren<UISlicedSprite>();
					UILabel label = item.GetComponentInChildren<UILabel>();
					
					if (item != null && sprite != null && label != null)
					{
						item.transform.parent = transform;
						item.transform.localScale = new Vector3(1f, 1f, 1f);
						item.transform.localPosition = new Vector3(0f, 0f, 0f);
						
						string[] splitted = article.Image.Split('/');
						string[] splitted2 = splitted[1].Split('.');
						sprite.spriteName = splitted2[0].ToLower();
						
						label.text = article.Text;
					}
					break;
				}
			}
		}
	}
	
	private void Update()
	{
		float left = itemsRoot.clipRange.x;
		float width = itemsRoot.clipRange.y;
		float height = itemsRoot.clipRange.z;
		
		Transform cachedTransform = transform;
		float parentScale = cachedTransform.localScale.y;
		// Multiplies the y scales of this transform and every ancestor so clip heights convert to
		// world units.
		while(cachedTransform.parent)
		{
			cachedTransform = cachedTransform.parent;
			parentScale = parentScale * cachedTransform.localScale.y;
		}
		float itemsHeight = itemsRoot.clipRange.w * parentScale;
		
		float childrenHeight = GetChildrenHeight() * parentScale;
		
		if (transform.GetChildCount() == 0)
		{
			return;
		}
		
		// When all items fit the viewport, dragging is off and the list is pinned to the top.
		if (itemsHeight > childrenHeight)
		{
			Transform child = transform.GetChild(0);
			child.position = transform.position;
		}
		else
		{
			Vector3 mousePoint = new Vector3();
			
			Ray mouseRay = camera.camera.ScreenPointToRay(Input.mousePosition);
			Plane rootPlane = new Plane(-transform.forward, transform.position);
			float hit = 0f;
			if (rootPlane.Raycast(mouseRay, out hit))
			{
				mousePoint = mouseRay.origin + mouseRay.direction * hit;
			}
			
			if (!drag)
			{
			    // A drag starts only while some input is held and the mouse ray meets the panel
			    // plane in front of the camera; the current top becomes the baseline for offsets.
			    if (Input.anyKey && hit > 0f)
			    {
			        drag = true;
			        dragMousePosition = mousePoint;
					top = transform.GetChild(0).position.y;
			    }
			}
			else
			{
				if (!Input.anyKey)
				{
					drag = false;
				}
				else if (hit > 0f)
				{
					Transform child = transform.GetChild(0);
					float offsetDistance = (mousePoint - dragMousePosition).y;
					float newTop = top + offsetDistance;
					
					// Keeps the top between the panel top and where the last item's bottom meets
					// the viewport bottom: panel y 0, itemsHeight 2, childrenHeight 5 limit newTop
					// to 0 through 3.
					if (newTop < transform.position.y)
					{
						newTop = transform.position.y;
					}
					if (newTop - childrenHeight > transform.position.y - itemsHeight)
					{
						newTop = transform.position.y - itemsHeight + childrenHeight;
					}
					
					child.position = new Vector3(child.position.x, newTop, child.position.z);
				}
			}
	    }
		
		// Stacking starts from the first child, so moving only that child moves the whole list.
		float support = transform.GetChild(0).position.y;
		for (int i = 0; i < transform.GetChildCount(); i++)
		{
			Transform child = transform.GetChild(i);
			
			child.position = new Vector3(child.position.x, support, child.position.z);
			
			UIPanel sv = child.GetComponent<UIPanel>();
			
			support -= (sv.clipRange.w * parentScale);
		}
	}

	/// <summary>
	/// Returns the unscaled sum of child clip heights; callers scale it. Each child is assumed to
	/// carry a UIPanel.
	/// </summary>
	private float GetChildrenHeight()
	{
		float heights = 0f;
		
		for (int i = 0; i < transform.GetChildCount(); i++)
		{
			Transform child = transform.GetChild(i);
			
			UIPanel sv = child.GetComponent<UIPanel>();
			
			heights += sv.clipRange.w;
		}
		
		return heights;
	}
	
	public void RemoveChildren()
	{
		var children = new List<Transform>(transform.childCount);
		
		foreach (Transform child in transform)
		{
			children.Add(child);
		}
		
		// Children are collected first because detaching them during the transform enumeration
		// would change it; detaching before the deferred Destroy keeps them out of the child count
		// read this frame.
		foreach (var child in children)
		{
			child.parent = null;
			Destroy(child.gameObject);
		}
	}
}
