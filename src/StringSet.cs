using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Mobster
{
  /// <summary>
  /// Keys of a SortedDictionary act as the set, so enumeration, ToArray and MakeSpacedList always
  /// yield ordinal-sorted order; values are unused and always null.
  /// </summary>
  public class StringSet : IEnumerable {
    SortedDictionary<string, object> table = new SortedDictionary<string, object>();
    public StringSet() {
    }
    
    public StringSet(IEnumerable strs) {
      Add(strs);
    }

    /// <summary>
    /// Add a string to the set as long as it hasn't already been added
    /// </summary>
    public void Add(string str) {
      // Null or contentless strings are silently dropped, and the Contains check keeps a duplicate
      // from throwing in table.Add.
      if (Utils.HasContent(str) && !Contains(str)) {
        table.Add(str, null);
      }
    }

    /// <summary>
    /// Remove a string from the set as long as it exists
    /// </summary>
    public void Remove(string str) {
      // Skipping strings without content keeps a null key from reaching table.Remove, which would
      // throw.
      if (Utils.HasContent(str)) {
        table.Remove(str);
      }
    }
    
    /// <summary>
    /// Add strings from a collection to the set
    /// </summary>
    public void Add(IEnumerable strs) {
      // Each element is cast to string, so a non-string element throws InvalidCastException
      // partway through, leaving earlier ones added.
      foreach (string str in strs) {
        Add(str);
      }
    }

    /// <summary>
    /// Remove all entries from the set
    /// </summary>
    public void Clear() {
      table.Clear();
    }
    
    /// <summary>
    /// Check whether a string is in the set
    /// </summary>
    public bool Contains(string str) {
      // The null check is needed because SortedDictionary.ContainsKey throws on a null key.
      return str != null && table.ContainsKey(str);
    }
    
    /// <summary>
    /// Return the number of entries in the set
    /// </summary>
    public int Count {
      get {
        return table.Count;
      }
    }
    
    /// <summary>
    /// Get an enumerator (required to implement IEnumerable)
    /// </summary>
    public IEnumerator GetEnumerator() {
      return table.Keys.GetEnumerator();
    }
    
    /// <summary>
    /// Get the strings in the set as objects
    /// </summary>
    public object[] Objects {
      get {
        System.Collections.ArrayList cs = new System.Collections.ArrayList();
        foreach (string c in table.Keys) {
          cs.Add(c);
        }
        
        return cs.ToArray();
      }
    }

    /// <summary>
    /// Convert the set to a string array
    /// </summary>
    public string[] ToArray() {
      int i = 0;
      string[] arr = new string[table.Keys.Count];
      foreach (String key in table.Keys) {
        arr[i++] = key;
      }
      return arr;
    }
    
    /// <summary>
    /// Convert the set of strings to a space-separated list
    /// </summary>
    public string MakeSpacedList() {
      // Separators go only between items, so {"a","b"} gives "a b" and an empty set gives "".
      bool first = true;
      StringBuilder builder = new StringBuilder();
      foreach (string key in table.Keys) {
        if (first) {
          builder.Append(key);
          first = false;
        } else {
          builder.Append(" ").Append(key);
        }
      }
      return builder.ToString();
    }
  }
}
