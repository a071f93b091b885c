using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

/// <summary>
/// Holds two values as an immutable pair.
/// </summary>
internal sealed class Pair<T0, T1>
{

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T0 first;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T1 second;

    #region Constructors

    [DebuggerHidden]
    public Pair(T0 a, T1 b)
    {
        first = a;
        second = b;
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Gets the first.
    /// </summary>
    /// <returns></returns>
    public T0 GetFirst()
    {
        return first;
    }

    /// <summary>
    /// Gets the second.
    /// </summary>
    /// <returns></returns>
    public T1 GetSecond()
    {
        return second;
    }

    /// <summary>
    /// Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String" /> that represents this instance.
    /// </returns>
    [DebuggerHidden]
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append("[");
        sb.Append(first);
        sb.Append(", ");
        sb.Append(second);
        sb.Append("]");
        return sb.ToString();
    }

    /// <summary>
    /// Determines whether the specified <see cref="System.Object" /> is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    [DebuggerHidden]
    public override bool Equals(object obj)
    {
        var other = obj as Pair<T0, T1>;
        return other != null &&
               EqualityComparer<T0>.Default.Equals(first, other.first) &&
               EqualityComparer<T1>.Default.Equals(second, other.second);
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
    /// </returns>
    [DebuggerHidden]
    public override int GetHashCode()
    {
        int hashCode = 1370607254;
        hashCode = hashCode * -1521134295 + EqualityComparer<T0>.Default.GetHashCode(first);
        hashCode = hashCode * -1521134295 + EqualityComparer<T1>.Default.GetHashCode(second);
        return hashCode;
    }
    #endregion
}
