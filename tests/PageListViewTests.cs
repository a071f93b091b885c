using System.Linq;
using System.Windows.Forms;
using Xunit;

public class PageListViewTests
{
    // The module editor and the popup refill their lists with fewer variants than before, down to none.
    [Fact]
    public void ListsRefilledWithFewerVariantsKeepThemInOrder()
    {
        var ranges = LookupTables.GetCodesById().Values.ToList();
        using (var form = new Form())
        {
            var list = new PageListView { Size = new System.Drawing.Size(238, 216) };
            form.Controls.Add(list);
            form.Show();
            foreach (bool fullWidth in new[] { false, true })
            {
                list.SetFullWidth(fullWidth);
                foreach (int count in new[] { 24, 3, 2, 1, 0, 4 })
                {
                    list.SetPages(ranges.Take(count).ToList());
                    Application.DoEvents();
                    Assert.Equal(ranges.Take(count), list.Items.Cast<ListViewItem>().Select(item => (CodeRange)item.Tag));
                    if (count == 0)
                    {
                        list.HandleKey(Keys.PageDown);   // an empty list has nothing to select
                        list.HandleKey(Keys.PageUp);
                    }
                }
            }
        }
    }
}
