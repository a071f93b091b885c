using System;
using System.Collections.Generic;

/// <summary>
/// Holds a label, a table of code ranges per character and a character list.
/// </summary>
internal sealed class CharMap
{
    private string label;
    private Dictionary<char, CodeRange[]> charTable;
    private List<char> charList;

    #region Constructors

    /// <summary>
    /// Starts with an empty label, table and list, so the getters never return null unless a setter
    /// is given null.
    /// </summary>
    public CharMap()
    {
        SetLabel(String.Empty);
        SetCharTable(new Dictionary<char, CodeRange[]>());
        SetCharList(new List<char>());
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the label.
    /// </summary>
    /// <value>
    /// The label.
    /// </value>
    public string GetLabel()
    {
        return label;
    }

    public void SetLabel(string value)
    {
        label = value;
    }

    /// <summary>
    /// Gets or sets the character table.
    /// </summary>
    /// <value>
    /// The character table.
    /// </value>
    public Dictionary<char, CodeRange[]> GetCharTable()
    {
        return charTable;
    }

    /// <summary>
    /// Keeps the caller's dictionary itself, not a copy, so later edits through either reference
    /// show up in both.
    /// </summary>
    public void SetCharTable(Dictionary<char, CodeRange[]> value)
    {
        charTable = value;
    }

    /// <summary>
    /// Gets or sets the character list.
    /// </summary>
    /// <value>
    /// The character list.
    /// </value>
    public List<char> GetCharList()
    {
        return charList;
    }

    public void SetCharList(List<char> value)
    {
        charList = value;
    }
    #endregion
}
