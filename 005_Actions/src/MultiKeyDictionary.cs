/*
 * Stores values under a pair of keys by nesting a dictionary from the second key to the value
 * under each first key.
 */
using System.Collections.Generic;

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
    /// <summary>
    /// Reading an absent first key creates and stores an empty inner dictionary, so m[a][b] = v
    /// needs no setup, but even a plain read adds an entry.
    /// </summary>
    public new Dictionary<T2, T3> this[T1 key]
    {
        get
        {
            if (!ContainsKey(key))
                Add(key, new Dictionary<T2, T3>());

            Dictionary<T2, T3> returnedObject;
            TryGetValue(key, out returnedObject);
            return returnedObject;
        }
    }

    /// <summary>
    /// Unlike the indexer, checks both levels without adding anything.
    /// </summary>
    public bool ContainsKey(T1 key1, T2 key2)
    {
        Dictionary<T2, T3> returnedObject;
        TryGetValue(key1, out returnedObject);
        if (returnedObject == null)
            return false;

        return returnedObject.ContainsKey(key2);
    }
}
