/*
 * Builds a category from a semicolon-separated line. The first field is parsed as its integer id
 * and the second becomes its title. Its entries are the CodeRange values from LookupTables whose
 * Order() equals that id, each listed once. ToString returns the title, so a list control shows
 * the category by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class Category2
{
  //--------------------------------------------------Members------------------------------------------------------//
  private int id;
  private string title;
  private CodeRange[] entries;

  //----------------------------------------------End of Members---------------------------------------------------//

  public int GetId()
  {
    return this.id;
  }

  public void SetId(int value)
  {
    this.id = value;
  }

  public string GetTitle()
  {
    return this.title;
  }

  public void SetTitle(string value)
  {
    this.title = value;
  }

  public CodeRange[] GetEntries()
  {
    return this.entries;
  }

  public void SetEntries(CodeRange[] value)
  {
    this.entries = value;
  }

  public static Category2 Parse(string line)
  {
    string[] parts = line.Split(';');
    Category2 category = new Category2();
    // int.Parse throws if the first field is not an integer, and a line without a semicolon has no
    // parts[1].
    category.SetId(int.Parse(parts[0]));
    category.SetTitle(parts[1]);
    List<CodeRange> list = new List<CodeRange>();
    // The Contains check keeps a range listed once even when the map holds it under several ids.
    foreach (CodeRange range in LookupTables.GetCodesById().Values)
      if (range.Order() == category.GetId() && !list.Contains(range))
        list.Add(range);
    category.SetEntries(list.ToArray());
    return category;
  }

  public override string ToString()
  {
    return this.GetTitle();
  }
}
