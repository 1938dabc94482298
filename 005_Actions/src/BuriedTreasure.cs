/*
 * Runs one buried-treasure spot through a cycle. It starts hidden and waiting, gets a flag once
 * RewardGeneratorsManager.FindBuriedTreasure picks it and calls FindThis, and is dug up when the
 * player enters its trigger. It is then hidden again until a timer re-adds it to the manager's
 * active list. DigUpThis plays an effect, and two seconds later OpenTreasure shows the found model
 * and schedules the respawn. Entering and leaving the trigger aim the cameraMan at the spot and
 * later release it, and leaving also closes the treasure GUIs. ShowTreasureCollectedItems turns a
 * reward message into copies of matching display objects, which are removed after flyTime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BuriedTreasure : MonoBehaviour
{
    public GameObject FlagModel;
    public GameObject FoundTreasureModel;
    public int Value;
    
    public bool Respawn = true;
    
    /// <summary>
    /// Set only by FindThis and cleared by OpenTreasure; the trigger handlers and DigUpThis do
    /// nothing while it is false.
    /// </summary>
    private bool ReadyToDigUp;
    
    public Object DigUpEffect;
    public Transform  DigUpPoint;
    
    public float flyTime = 5f;
    /// <summary>
    /// Found by the "Player" tag in Start; GoToDigUpPosition moves this transform.
    /// </summary>
    private Transform PlayerTransform;
    public GameObject CollectedItems;
    
    private cameraMan camera;
    
    void Awake()
    {
        // The treasures of a map left behind are dropped; those of this map stay registered.
        RewardGeneratorsManager.BuriedTreasures.RemoveAll(t => !t);
        RewardGeneratorsManager.ActiveBuriedTreasures.RemoveAll(t => !t);
        RewardGeneratorsManager.BuriedTreasures.Add(this);
        RewardGeneratorsManager.ActiveBuriedTreasures.Add(this);
    }
    
    // Use this for initialization
    void Start ()
    {
        // Spreads first activations over 0 to RespawnTime seconds, so with RespawnTime at 1 each
        // treasure waits up to one second.
        float duration = Random.Range(0f,RewardGeneratorsManager.RespawnTime);
        
        FlagModel.SetActiveRecursively(false);
        FoundTreasureModel.SetActiveRecursively(false);
        // WaitAndActivate re-adds this treasure to ActiveBuriedTreasures when it is missing, so it
        // can be picked again after FindBuriedTreasure removes it.
        StartCoroutine(WaitAndActivate (duration));
        
        PlayerTransform = GameObject.FindGameObjectWithTag("Player").transform;
        
        if(DigUpPoint)
            DigUpPoint.gameObject.SetActiveRecursively(false);
        
    }
    
    void OnTriggerEnter(Collider OtherCollider)
    {
        if(!ReadyToDigUp)
            return;
        
        if(OtherCollider.CompareTag("Player"))
        {
            // Marks this as the current treasure so DigUpCurrentBuriedTreasure and OnTriggerExit
            // can tell which spot the player is at.
            RewardGeneratorsManager.CurrentBurriedTreasure = this;
            DigUpThis();
            
            camera = (cameraMan)FindObjectOfType(typeof(cameraMan));
            if(camera!=null)
            {
                // A child point 2 units along local x and 2.5 up gives the camera a place beside
                // the treasure while it aims at the treasure itself.
                GameObject go = new GameObject("CamPoint");
                go.transform.parent = gameObject.transform;
                go.transform.localPosition = new Vector3(2,2.5f,0);
                
                cameraMan cameraScript = camera.GetComponent<cameraMan>();
                cameraScript.cameraPlaces.place= go.transform;
                cameraScript.cameraPlaces.target = transform;
                
            }
            
        }
    }
    
    void OnTriggerExit(Collider OtherCollider)
    {
        if(camera!=null)
        {
            cameraMan cameraScript = camera.GetComponent<cameraMan>();
            cameraScript.cameraPlaces.place = null;
            cameraScript.cameraPlaces.target = null;
        }
        // These GUI messages go out on every exit, before the readiness and ownership checks
        // below.
        GUI_Manager.TreasureRewardGUIGO.SendMessage("Hide", SendMessageOptions.DontRequireReceiver);
        GUI_Manager.TreasureCollectedPieceGUIGO.SendMessage("Close", SendMessageOptions.DontRequireReceiver);
        GUI_Manager.DialogueGUIGO.SendMessage("Minimize", SendMessageOptions.DontRequireReceiver);
        if(!ReadyToDigUp)
            return;
        // Only the current treasure may clear the selection, so leaving one spot does not cancel
        // another.
        if(RewardGeneratorsManager.CurrentBurriedTreasure!=this)
            return;
        if(OtherCollider.CompareTag("Player"))
        {
            RewardGeneratorsManager.CurrentBurriedTreasure = null;
            GUI_Manager.SetBuriedTreasureControls(false);
        }
    }
    
    public void FindThis()
    {
        // Moves the player onto DigUpPoint when both transforms exist, then raises the flag and
        // allows digging.
        GoToDigUpPosition();
        setState(FlagModel,true);
        ReadyToDigUp = true;
    }
    
    public void DigUpThis()
    {
        if(!ReadyToDigUp) return;
        
        ShowEffect(DigUpEffect);
        
        // OpenTreasure is called by name after 2 seconds, giving the dig-up effect time to play;
        // ShowEffect destroys the effect object after the same 2 seconds.
        Invoke("OpenTreasure",2f);
    }
    
    public void OpenTreasure()
    {
        // collect treasure
        FlagModel.SetActiveRecursively(false);
        setState(FoundTreasureModel,true);
        FoundTreasureModel.animation.Play();
        
        // Cleared here so the trigger and DigUpThis ignore this spot until FindThis runs again.
        ReadyToDigUp = false;
        GUI_Manager.MapGUIGO.SendMessage("DigUpBuriedTreasureBtnCmd", SendMessageOptions.DontRequireReceiver);
        
        if(Respawn)
        {
            // The respawn waits RespawnTime+5 to RespawnTime+10 seconds; with RespawnTime at 1
            // that is 6 to 11 seconds.
            float duration = Random.Range(RewardGeneratorsManager.RespawnTime + 5f, RewardGeneratorsManager.RespawnTime + 10f);
            
            StartCoroutine(WaitAndActivate(duration));
        }
    }

    public void ShowTreasureCollectedItems(string items)
    {
        List<string> collectedItems= new List<string>();
        string[] lines;
        // Expects lines of name:count, as GenerateRewards builds them; for example
        // "Money:12\nKeys:1" yields Money and Keys, and a line without exactly one colon is
        // skipped.
        lines = items.Split('\n');
        foreach (string line in lines)
        {
            string[] split = line.Split(':');
            if (split.Length == 2)
            {
                string name = split[0];
                string number = split[1];
                collectedItems.Add(name);
            }
        }
        foreach (string newItem in collectedItems)
        {
            foreach (Transform child in CollectedItems.transform)
            {
                // The match is a case-insensitive substring test, so one item can copy several
                // display children, and each copy starts its own MakeItFly coroutine.
                if (child.name.ToLower().Contains(newItem.ToLower()))
                {
                    
                    // The copy is parented to this treasure but keeps the template's local
                    // position and scale.
                    GameObject NewChild = (GameObject)Instantiate(child.gameObject);
                    
                    NewChild.transform.parent = transform;
                    NewChild.transform.localRotation = Quaternion.identity;
                    
                    NewChild.transform.localPosition = 
                        new Vector3(
                            child.gameObject.transform.localPosition.x, 
                            child.gameObject.transform.localPosition.y, 
                            child.gameObject.transform.localPosition.z);
                    
                    NewChild.transform.localScale =  
                        new Vector3(
                            child.gameObject.transform.localScale.x, 
                            child.gameObject.transform.localScale.y, 
                            child.gameObject.transform.localScale.z);
                    
                    
                    StartCoroutine (MakeItFly(newItem));
                }
            }
        }
    }
    
    IEnumerator MakeItFly(string item)
    {
        yield return new WaitForSeconds(flyTime);
        GUI_Manager.Effects_GUIGO.SendMessage("ShowRewardEffect", item, SendMessageOptions.DontRequireReceiver);
        
        // Instantiated objects carry "(Clone)" in their name, so this removes every copy made
        // under this treasure, including copies whose own timer has not yet run out.
        foreach (Transform child in transform)
        {
            if (child.name.ToLower().Contains("clone"))
            {
                Destroy(child.gameObject);
            }
        }
    }

    IEnumerator WaitAndActivate(float time)
    {
        yield return new WaitForSeconds(time);
        
        // Both models are hidden again before the treasure rejoins the active list.
        FlagModel.SetActiveRecursively(false);
        FoundTreasureModel.SetActiveRecursively(false);
        if(!RewardGeneratorsManager.ActiveBuriedTreasures.Contains(this))
        RewardGeneratorsManager.ActiveBuriedTreasures.Add(this);
    }
    
    private void GoToDigUpPosition()
    {
        if(PlayerTransform && DigUpPoint)
        {
            PlayerTransform.position = DigUpPoint.position;
            PlayerTransform.rotation = DigUpPoint.rotation;
        }
    }
    
    
    
    #region Utils
    
    private void setState( GameObject model , bool state)
    {
        if(model)
        {
            model.SetActiveRecursively(state);
        }
    }
    
    /// <summary>
    /// Spawns the effect at this treasure's position and rotation and destroys it 2 seconds later;
    /// a missing effect is skipped.
    /// </summary>
    private void ShowEffect(Object effect)
    {
        if(effect)
            Destroy( Instantiate(effect,transform.position,transform.rotation), 2f);
    }
    
    #endregion
}
