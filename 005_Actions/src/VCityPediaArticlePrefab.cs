/*
 * A pickup that carries one article. When the player touches it, it adds the article ID to the
 * profile's Articles list, reports the user action, pays money, and grants XP every
 * XP_REQ_KNOWLEDGE articles. It then notifies the map GUI and quests and destroys itself. A pickup
 * destroyed while still holding an article returns it to the manager.
 */
using UnityEngine;

public class VCityPediaArticlePrefab : MonoBehaviour {
    
    public enum Values { low, medium, high }
    public Values Value;
    
    int val;
    int min;
    int max;
    
    public Object CollectEffect;
    public Texture2D[] Textures;
    
    private Texture2D texture;
    public Transform blob;
    private LogWindowController logWndCtrl;

    private static bool inited = false;

    private LogWindowController LogWndCtrl
    {
        get
        {
            if (logWndCtrl == null)
            {
                logWndCtrl = GameObject.FindObjectOfType(typeof (LogWindowController)) as LogWindowController;

            }
            return logWndCtrl;
        }
    }

    public VCityPedia.Article article;
    public VCityPedia.Article Article
    {
        get
        {
            return article;
        }
        set
        {
            article = value;
        }
    }

    private Transform mPlayer;

    private Transform player
    {
        get
        {
            if (mPlayer == null)
            {
                // Looks up the player the first time it is needed and caches the transform for
                // later calls.
                mPlayer = (GameObject.FindObjectOfType(typeof (playerControlScript)) as playerControlScript).transform;
            }
            return mPlayer;
        }
    }

    void OnDestroy() 
    {
        // A collected pickup clears its article first, so only uncollected pickups give their
        // article back.
        if (article != null)
        {
            VCityPediaArticleManager.Instance.ReturnArticle( article );
        }
    }
    
    void OnTriggerEnter(Collider otherCollider) 
    {
        if (otherCollider.CompareTag("Player")) 
        {
            Debug.Log(article.Category);

        	if(CollectEffect)
                Instantiate(CollectEffect,transform.position,transform.rotation);

            // Articles holds every collected ID, comma-separated, and no duplicate check is made
            // before appending.
            string IDs = ProfilePrefs.GetString("Articles", string.Empty);
            if(string.IsNullOrEmpty(IDs))
                IDs = article.Id;
            else
                IDs = IDs + "," + article.Id;
            ProfilePrefs.SetString("Articles",IDs);            
            // Done for the Progress bar of its category, as PrefsDefaults registers category_id.
            UserActions.UserAction(article.Category + "_" + article.Id);
        	if(LogWndCtrl != null)
        	{
                LogWndCtrl.HintForArticle(article);
            }
            else
            {
                Debug.LogWarning("No LogWindowController");
            }
            int Articles;
            // The count comes from splitting on commas: "a,b,c" gives 3.
            if(string.IsNullOrEmpty((IDs)))
                Articles =0;
            else
            {
                var tokens = IDs.Split(",".ToCharArray());
                Articles = tokens.Length;
            }

            PlayerPrefsAll.CollectMoney(Economy.MONEY_FOR_KNOWLEDGE);

            // XP is granted on every multiple of XP_REQ_KNOWLEDGE; with a value of 5, that would
            // be the 5th, 10th and so on.
            if(Articles%Economy.XP_REQ_KNOWLEDGE == 0 && Articles>0)
            {
                PlayerPrefsAll.CollectXP(Economy.XP_KNOWLEDGE);
            }

            ProfilePrefs.SetInt("Articles_Collected", Articles);

            GUI_Manager.MapGUIGO.SendMessage("UpdateData",SendMessageOptions.DontRequireReceiver);
            QuestManager.KnowledgeCollected( article );
            // article is cleared before Destroy, so OnDestroy does not return an article that has
            // been collected.
            article = null;
            Destroy(this.gameObject);
        }
    }
}
