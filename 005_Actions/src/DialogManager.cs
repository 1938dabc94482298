/*
 * Drives a dialog sequence. After a delay it collects child objects as dialog entries, sorts them
 * by their numeric names, shows the entry whose name matches the saved DialogID, and tells the
 * dialog FSM to show its panel. Each click either saves the next dialog ID and loads that entry,
 * or hides the panel and records a scene to load. ChangeScene then picks the level from that
 * record. Child names must parse as integers, or int.Parse throws during the sort.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DialogManager : MonoBehaviour {
    public float waitTime = 2f;
    public List<GameObject> allDialogs;
    public GameObject dialogPanel;
    public UILabelDynamic dialogDesc;
    public UITextureDynamic dialogImage;
    public DialogInfo currentDialog;
    public int dialogIndex = -1;
    public PlayMakerFSM dialogFSM;
    public string loadSceneAfterEnd = "";
    // Use this for initialization
    void Start () 
    {
        // Places the panel at local x 1024, keeping y and z taken from its world position rather
        // than its local one.
        dialogPanel.transform.localPosition = new Vector3(1024,dialogPanel.transform.position.y,dialogPanel.transform.position.z);
        StartCoroutine("Initialize");
    }
    IEnumerator Initialize()
    {
        // Everything below, including the FSM lookup, waits waitTime seconds (2 by default).
        yield return new WaitForSeconds(waitTime);
        dialogFSM = HutongGames.PlayMaker.ActionHelpers.GetGameObjectFsm(this.gameObject,"dialogFSM");
        HutongGames.PlayMaker.FsmGameObject panel = dialogFSM.FsmVariables.GetFsmGameObject("panel");
        panel.Value = dialogPanel;
        allDialogs = new List<GameObject>();
        foreach (Transform trChild in this.gameObject.transform)
        {
            allDialogs.Add(trChild.gameObject);
        }

        // The sort is numeric: children named 1, 2 and 10 stay in that order, where a string sort
        // would give 1, 10, 2.
        allDialogs.Sort(delegate(GameObject go1, GameObject go2) 
        {
            int num1 = int.Parse(go1.name);
            int num2 = int.Parse(go2.name);
            return num1.CompareTo(num2);
        });
        
        reset();
        LoadDialog();

        dialogFSM.Fsm.Event("Show Dialog");
    }

    private void LoadDialog()
    {
        // Defaults to "0" when no ID has been saved; if no entry matches, currentDialog keeps its
        // previous value.
        string dialogID = ProfilePrefs.GetString("DialogID", "0");
        foreach (GameObject go in allDialogs)
        {
            DialogInfo di = go.GetComponent<DialogInfo>();
            if(di.name == dialogID)
            {
                currentDialog = di;
                break;
            }
        }
        dialogDesc.TextKey = currentDialog.desc;
        dialogImage.File = currentDialog.image;
        // Disabling and then re-enabling the component runs its OnDisable and OnEnable handlers
        // after the file has changed.
        dialogImage.enabled = false;
        dialogImage.enabled = true;
        if(currentDialog.voice != null)
        {
            this.audio.Stop();
            this.audio.PlayOneShot(currentDialog.voice);
        }

        // dialogIndex counts loads, starting from -1, so the first load leaves it at 0.
        dialogIndex++;
    }

    private void reset()
    {
        dialogIndex = -1;
        foreach (GameObject go in allDialogs)
        {
            DialogInfo di = go.GetComponent<DialogInfo>();
        }
    }
    private void OnClick()
    {
        Debug.Log("clickedd...");
        if(currentDialog.nextScene.Length > 0)
        {
            loadSceneAfterEnd = currentDialog.nextScene;
            dialogFSM.Fsm.Event("Hide Dialog");
        }
        else
        {
            ProfilePrefs.SetString("DialogID", currentDialog.nextDialogID);
            // With 3 entries, the third load sets dialogIndex to 2, which equals Count - 1, so the
            // next click hides the panel instead of loading.
            if(dialogIndex >= allDialogs.Count - 1)
            {
                dialogFSM.Fsm.Event("Hide Dialog");
            }
            else
            {
                LoadDialog();
            }
        }
        
    }
    private void ChangeScene()
    {
        Debug.Log("stop fly by");
        // "Race" loads the track saved under selected_track; an empty record falls back to
        // career_menu, and any other value is loaded as a level name.
        if(loadSceneAfterEnd == "Race")
        {
            string trackName = ProfilePrefs.GetString("selected_track");
            ProgressLoadingLevel.loadLevel(trackName);
        }
        else if(loadSceneAfterEnd == string.Empty)
        {
            ProgressLoadingLevel.loadLevel("career_menu");
        }
        else
        {
            ProgressLoadingLevel.loadLevel(loadSceneAfterEnd);
        }    
    }
}
