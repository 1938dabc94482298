/*
 * Hands out encyclopedia articles so that no article is given out twice while it is taken, and
 * keeps the taken set in the profile. Articles load lazily from a VCityPedia resource named data.
 * A static filter, set through _category and _id before each FindAll, selects the matches.
 * RequestArticle picks a random untaken match, ReturnArticle frees one, and GetProgress counts the
 * taken articles in a category. The taken IDs are saved as a comma-separated list when the profile
 * serializes and rebuilt when it initializes.
 */
using UnityEngine;
using System.Collections.Generic;

public class VCityPediaArticleManager : MonoBehaviour
{
    VCityPedia data;
    private VCityPedia Data { get { if (data == null) { data = Resources.Load( "data", typeof(VCityPedia)) as VCityPedia; } return data; } } 

    private static VCityPediaArticleManager instance = null;
    /// <summary>
    /// The instance is created lazily: it reuses one already in the scene, or else creates a
    /// GameObject that carries one.
    /// </summary>
    public static VCityPediaArticleManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(VCityPediaArticleManager)) as VCityPediaArticleManager;
                if (instance == null)
                {
                    var obj = new GameObject("VCityPediaArticleManager");
                    obj.AddComponent(typeof(VCityPediaArticleManager));
                    instance = obj.GetComponent(typeof(VCityPediaArticleManager)) as VCityPediaArticleManager;
                }
            }
            return instance;
        }
    }

    /// <summary>
    /// Test takes no input other than the article, so every caller must set both fields just before
    /// calling FindAll.
    /// </summary>
    static string _category;
    static string _id;
    /// <summary>
    /// An empty or null filter field matches everything: with _category set and _id empty, every
    /// article in that category passes.
    /// </summary>
    public static bool Test(VCityPedia.Article article)
    {
        bool success = true;
        
        if (!string.IsNullOrEmpty(_category))
        {
            success = article.Category == _category;
        }
        if (success && !string.IsNullOrEmpty(_id))
        {
            success = article.Id == _id;
        }
        
        return success;
    }
    
    List<VCityPedia.Article> taken = new List<VCityPedia.Article>();
    
    /// <summary>
    /// current counts taken articles of this category, leaving out those still held by placed pickups.
    /// </summary>
    public void GetProgress (string category, out int total, out int current)
    {
        _category = category;
        _id = string.Empty;
        
        var l = Data.articles.FindAll(Test);
        
        total = l.Count;
        current = 0;
        foreach (var a in taken)
        {
            if (l.Contains(a)) current++;
        }
        // Placed pickups are subtracted: with 10 articles in the category, 4 taken and 1 of those
        // still on a pickup, current comes out as 3.
        foreach (var o in FindObjectsOfType(typeof(VCityPediaArticlePrefab)))
        {
            var a = ((VCityPediaArticlePrefab)o).Article;
            if (a != null && l.Contains(a) && taken.Contains(a)) current--;
        }
    }

    public VCityPedia.Article RequestArticle(string category, string id)
    {
        _category = category;
        _id = id;
        var l = Data.articles.FindAll( Test );
        // Removing the taken articles means the random pick never repeats one that is still held.
        foreach (VCityPedia.Article r in taken) 
        {
            l.Remove(r);
        }
        if (l.Count > 0)
        {
            // Random.Range with int arguments excludes the upper bound, so the index runs from 0
            // to Count - 1.
            var i = l[Random.Range(0, l.Count)];
            taken.Add(i);
            return i;
        }
        
        return null;
    }
    
    public void ReturnArticle(VCityPedia.Article article)
    {
        taken.Remove(article);
    }
    
    void OnDestroy() 
    {
        // Each placed pickup's article is returned and then cleared, so that pickup's own
        // OnDestroy finds no article left to return.
        var prefabs = FindObjectsOfType(typeof(VCityPediaArticlePrefab));
        foreach (var o in prefabs)
        {
            var prefab = (VCityPediaArticlePrefab)o;
            ReturnArticle(prefab.Article);
            prefab.Article = null;
        }
        
        instance = null;
    }
    
    void OnProfileInitialized()
    {
        var id_string = ProfilePrefs.GetString("VCityPediaArticleManager_taken_ids", string.Empty);
        taken.Clear();
        if (!string.IsNullOrEmpty(id_string))
        {
            var tokens = id_string.Split(",".ToCharArray());
            foreach(var token in tokens)
            {
                // The category is cleared so each token matches on Id alone; every article with
                // that Id is added.
                _category = string.Empty;
                _id = token;
                var l = Data.articles.FindAll(Test);
                foreach (var a in l)
                {
                    taken.Add(a);
                }
            }
        }
    }
    
    void OnProfileSerialize()
    {
        // For three taken articles with IDs a, b and c, this builds "a,b,c", the format that
        // OnProfileInitialized splits.
        string id_string = string.Empty;
        foreach(var article in taken)
        {
            if (id_string == string.Empty)
            {
                id_string = article.Id;
            }
            else
            {
                id_string += ("," + article.Id);
            }
        }
        ProfilePrefs.SetString("VCityPediaArticleManager_taken_ids", id_string);
    }
    
    /// <summary>
    /// Subscribes to the profile events and loads the taken list right away from the current
    /// profile.
    /// </summary>
    void Awake()
    {
        ProfilePrefs.ProfileInitialized += OnProfileInitialized;
        ProfilePrefs.ProfileSerialize += OnProfileSerialize;
        OnProfileInitialized();
    }
    
    void Start()
    {
        DontDestroyOnLoad( this.gameObject );
    }
}
