/*
 * Tracks which child node is selected in a UIGrid or camera list and springs this object toward
 * that node. When no scroll is pending, the node closest to this object's position becomes the
 * selection. A change of selection punch-scales the new node, sends it and each forwardOnSelect
 * object OnSelectItem, sends the previous node OnUnSelectItem, and stores the new node's child
 * index in ProfilePrefs under name+"_selected". Start sets up a disabled SpringPosition, and each
 * Update either picks the nearest node or drives the spring until the selected node is the
 * nearest. OnEnable can restore a saved index through ForceSelected.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGridSelected :  MonoBehaviour {   
    public enum SortType {none,x,y,z,name}
    public SortType sortType;
    public List<Transform> SortedChilds;

    public enum Alighnment {Horizental,Vertical,Both}
    public Alighnment alighn;
    public string name;
    public float stopScrollingError;
    public float scrollStrength;
    public float selectedScale = 1f;
    public GameObject[] forwardOnSelect;

    private GameObject oldSelected;
    private GameObject selected;
	/// <summary>
	/// Assigning the current oldSelected does nothing, and while freez is set any assignment is
	/// ignored once something has been selected.
	/// </summary>
	public GameObject Selected{
		get{			
			return selected;
		}
		set{
            if(freez && oldSelected!=null)
                return;			
			// A non-null value starts scrolling, so Update stops picking the nearest node until
			// DoScrollToSelected reaches this one.
			doScroll = value==null?false:true;

            if (oldSelected != value)
            {
                selected = value;
                try
                {
                    if (selected != null)
                    {
                        // Vector3.zero marks orginalScale as unset, so it holds the scale of the
                        // first node ever selected.
                        if (orginalScale == Vector3.zero)
                        {
                            orginalScale = selected.transform.localScale;
                        }

                        Vector3 scale = new Vector3(selectedScale, selectedScale, selectedScale);
                        doScale(selected, scale, 1f);
                        onSelect();
                    }

                    // onUnSelect reads oldSelected, so it must run before oldSelected is
                    // overwritten below.
                    if (oldSelected != null)
                    {
                        onUnSelect();
                    }
                    
                }
                catch (System.Exception e)
                {
                    Debug.Log("exeption " + e.Message);
                }
                oldSelected = selected;
            }
		}
	}

    public bool freez;
    public bool unfreezOnEnable;
	public bool saveSelected;
    public int firstTimeSelected;


	/// <summary>
	/// Clearing oldSelected and freez lets the setter accept obj even when it is already selected
	/// or frozen. Without the earlier onUnSelect, clearing oldSelected would skip the previous
	/// node's OnUnSelectItem. The caller's freez value is restored afterwards.
	/// </summary>
	public void ForceSelected(GameObject obj ){
		bool _freez = freez;
        if (oldSelected != null && oldSelected != obj)
            onUnSelect();
        oldSelected = null;
        freez = false;
        Selected = obj; 
        doScroll = true;
        freez = _freez;		
	}

    private bool doScroll;
    private UIGrid uigrid ;
    private Camera camera;
    public GameObject nodesParent;

    private SpringPosition spring;
    private Vector3 orginalScale  = Vector3.zero;
    private Vector3 temp;




    void Start()
    {
        if (transform.parent == null)
        {
            Debug.Log("no parent for UIGridSelected");
            this.enabled = false;
            return;
        }

		uigrid =gameObject.GetComponent<UIGrid>();
        camera = gameObject.GetComponent<Camera>();
		if(uigrid == null && camera == null ){			
			Debug.Log("no UIGrid for UIGridSelected");
			this.enabled = false;
			return;
		}

		spring = gameObject.GetComponent<SpringPosition>() ;
		if(spring == null ){ 
            spring =gameObject.AddComponent<SpringPosition>() as SpringPosition;
        }
		spring.worldSpace = false ;
        spring.strength = (float)scrollStrength;
        spring.enabled = false;

        // Without a saved selection, the nearest node is picked at once with scrolling off.
        if (!saveSelected){
            doScroll = false;
		    SelectNearest() ;
        }

		Transform parent ;
		if (nodesParent) {
			parent = nodesParent.transform;
		} else {
			parent = transform;
		}

		// Every child except the selected one receives OnUnSelectItem, so all start in the
		// unselected state.
		for (int i = 0 ; i < parent.childCount; ++i) {
			GameObject child = parent.GetChild(i).gameObject;
			if(child != selected)
				child.SendMessage ("OnUnSelectItem");
		}

		SortedChilds = new List<Transform>();
		foreach(Transform child in parent){
            SortedChilds.Add(child);			
		}
        sort(ref SortedChilds);

    }

    /// <summary>
    /// Only SortType.x reorders the list, with an in-place exchange sort by ascending world x. For
    /// example, x values 3,1,2 become 1,3,2 when i=0, then 1,2,3 when i=1. Every other type keeps
    /// child order.
    /// </summary>
    private void sort(ref List<Transform> list)
    {
        switch (sortType)
        {
            case SortType.none:
                return;
            case SortType.x:
                for (int i = 0; i < list.Count - 1; i++)
                {
                    for (int j = i + 1; j < list.Count; j++)
                    {
                        if (list[i].position.x > list[j].position.x)
                        {
                            Transform temp = list[i];
                            list[i] = list[j];
                            list[j] = temp;
                        }
                    }
                }
                return;
            case SortType.y:
                return;
            case SortType.z:
                return;
            case SortType.name:
                return;
        }
    }

    void OnEnable(){
        if (unfreezOnEnable)
            freez = false;
		if (saveSelected) {
			// This local shadows the selected field. If no value is saved, firstTimeSelected is
			// used, and -1 means restore nothing.
			int selected = ProfilePrefs.GetInt(name+"_selected",firstTimeSelected)	;
			if(selected != -1 ){
                GameObject obj = nodesParent;
                if (obj == null){
                    obj = gameObject;
                }
				ForceSelected(obj.transform .GetChild(selected).gameObject) ;
			}
		} 	
    }

	void Update () {
        if (!doScroll)
        {
            SelectNearest();
        }
        if (selected != null)
        {
            DoScrollToSelected();
        }
	}

    private void SelectNearest(){        
        Selected = getNearest();
    }

    /// <summary>
    /// Squared distance gives the same order as true distance. With the strict &lt; test, the first
    /// of equally close children wins. Returns null when the parent has no children.
    /// </summary>
    private GameObject getNearest(){
		Transform parent ;
		if (nodesParent) {
			parent = nodesParent.transform;
		} else {
			parent = transform;
		}

        Vector3 pos = this.transform.position;
        float distance = float.MaxValue;
        GameObject nearest = null;
        for (int i = 0; i < parent.childCount; ++i)
        {
            GameObject node = parent.GetChild(i).gameObject;
            var curDistance = (node.transform.position - pos).sqrMagnitude;
            if (curDistance < distance)
            {
                distance = curDistance;
                nearest = node;
            }
        }
        return nearest;
    }

    private void DoScrollToSelected()
    {
        // With a UIGrid, the spring works in local space, set in Start. The target is the node's
        // negated local position times this object's scale, so a node at local x 100 with scale
        // 0.5 gives target x -50.
        if (uigrid)
        {
            temp.x = -Selected.transform.localPosition.x * this.transform.localScale.x;
            temp.y = -Selected.transform.localPosition.y * this.transform.localScale.y;
            temp.z = -Selected.transform.localPosition.z * this.transform.localScale.z;
        }
        else
        {
            // In the camera case, the target keeps this object's world position and copies the
            // node's x, its y, or both, according to alighn.
            spring.worldSpace = true ;
            temp = this.transform.position;
            switch (alighn)
            {
                case Alighnment.Horizental:
                    temp.x = Selected.transform.position.x;
                    break;
                case Alighnment.Vertical:
                    temp.y = Selected.transform.position.y;
                    break;
                default:
                    temp.x = Selected.transform.position.x;
                    temp.y = Selected.transform.position.y;
                    break;
            }
        }

        spring.target = temp;
        spring.strength = (float)scrollStrength ;
        spring.enabled = true;
        // Scrolling ends once the selected node is also the nearest one, and Update then returns
        // to nearest-node picking.
        if (getNearest() == Selected)
        {
            doScroll = false;
        }
    }

    /// <summary>
    /// Punches the object's scale by the given amount over time seconds. The callback names are
    /// passed through iTween unchanged.
    /// </summary>
    private void doScale(GameObject go, Vector3 scale, float time)
    {
        iTween.PunchScale(go, iTween.Hash("amount", scale,
                                          "name", string.Empty,
                                          "time", time,
                                          "delay", 0f,
                                          "looptype", iTween.LoopType.none,
                                          "oncomplete", "iTweenOnComplete",
                                          "oncompleteparams", -1,
                                          "onstart", "iTweenOnStart",
                                          "onstartparams", -1,
                                          "ignoretimescale", false));
    }

    private void onSelect(){
		GameObject obj = nodesParent;
		if(obj == null){
			obj = gameObject;
		}
		for (int i = 0; i < obj.transform.childCount; i++)
		{
			// The loop stops at the first child that matches, and that index is what OnEnable
			// later restores.
			if (obj.transform.GetChild(i).gameObject == selected)
			{
				ProfilePrefs.SetInt(name+"_selected",i);
				break;
			}
		}

        selected.SendMessage("OnSelectItem");        
        foreach (GameObject fo in forwardOnSelect)
        {
            // Forwarded objects receive the selected node as the message argument.
            fo.SendMessage("OnSelectItem",selected);
        }
        
    }
    private void onUnSelect()
    {
        oldSelected.SendMessage("OnUnSelectItem");        
    }

}
