/*
 * Maps an outer key to an inner dictionary, creating an empty inner one the first time the indexer
 * reads an unknown outer key.
 */
using System.Collections.Generic;
using UnityEngine; 

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
    public new Dictionary<T2, T3> this[T1 key]
    {
        get
        {
            if (!ContainsKey(key))
                Add(key, new Dictionary<T2, T3>());

            Dictionary<T2, T3> ret;
            TryGetValue(key, out ret);

            return ret;
        }
    }

    public bool ContainsKey(T1 key1, T2 key2)
    {
        Dictionary<T2, T3> val;
        TryGetValue(key1, out val);
        // A missing outer key gives false without adding an entry, unlike the indexer.
        if (val == null)
            return false;

        return val.ContainsKey(key2);
    }
}
