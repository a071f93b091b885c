/*
 * Wraps an existing dictionary so callers can read it but not change it through the wrapper.
 * Lookups, counts and enumeration pass straight to the wrapped dictionary, and every mutating
 * member throws InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class ReadOnlyDictionary<TKey, TValue> : IDictionary<TKey, TValue>
{
    private IDictionary<TKey, TValue> inner;

    /// <summary>
    /// Keeps a reference rather than a copy, so later changes made through the original dictionary
    /// show up here. A null argument is not checked and fails on first use.
    /// </summary>
    public ReadOnlyDictionary(IDictionary<TKey, TValue> dictionary) { inner = dictionary; }

    public void Add(TKey key, TValue value) { throw new InvalidOperationException(); }

    public bool ContainsKey(TKey key) { return inner.ContainsKey(key); }

    public ICollection<TKey> Keys { get { return inner.Keys; } }

    public bool Remove(TKey key) { throw new InvalidOperationException(); }

    public bool TryGetValue(TKey key, out TValue value) { return inner.TryGetValue(key, out value); }

    public ICollection<TValue> Values { get { return inner.Values; } }

    /// <summary>
    /// Reading a missing key throws as the wrapped dictionary does. Setting always throws, even for
    /// an existing key.
    /// </summary>
    public TValue this[TKey key] { get { return inner[key]; } set { throw new InvalidOperationException(); } }

    public void Add(KeyValuePair<TKey, TValue> item) { throw new InvalidOperationException(); }

    public void Clear() { throw new InvalidOperationException(); }

    public bool Contains(KeyValuePair<TKey, TValue> item) { return inner.Contains(item); }

    public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex) { inner.CopyTo(array, arrayIndex); }

    public int Count { get { return inner.Count; } }

    /// <summary>
    /// Always true, whatever the wrapped dictionary reports, to match the throwing mutators.
    /// </summary>
    public bool IsReadOnly { get { return true; } }

    public bool Remove(KeyValuePair<TKey, TValue> item) { throw new InvalidOperationException(); }

    public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() { return inner.GetEnumerator(); }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return ((System.Collections.IEnumerable)inner).GetEnumerator(); }
}
