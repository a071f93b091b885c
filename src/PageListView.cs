/*
 * Shows a collection of CodeRange pages as tiles and moves the selection with arrow and page keys.
 * In grid mode the tiles have 64-pixel icons; in full-width mode they are rows with 36-pixel icons
 * and captions. SetPages stores the collection, and RebuildItems recreates every item and image,
 * then places items by hand except under Mono. Image lists and layout are applied only once the
 * parent first becomes visible. With the modern theme, icons are prebuilt into image lists;
 * otherwise OwnerDraw is on and OnDrawItem paints each tile through DrawItemContent, the routine
 * that also draws the prebuilt images.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using System.Drawing.Text;


internal sealed class PageListView : ThemedListView
{
  //--------------------------------------------------Members------------------------------------------------------//
  private ImageList normalImages = new ImageList();
  private ImageList alternateImages = new ImageList();
  private ImageList normalDrawImages = new ImageList();
  private ImageList alternateDrawImages = new ImageList();
  private IEnumerable<CodeRange> pages;
  private bool fullWidth;
  private bool useAlternateImages;
  private bool showNumbers;
  /// <summary>
  /// Stays true until the first parent visibility change, so the first layout runs only once the
  /// control sits in a visible parent.
  /// </summary>
  private bool layoutPending = true;
  private ImageList currentImageList;

  //----------------------------------------------End of Members---------------------------------------------------//

  public PageListView()
  {
    // In design mode the image lists keep their defaults and no SmallImageList is set.
    if (this.DesignMode)
      return;
    foreach (ImageList imageList in new ImageList[]
    {
      this.normalImages,
      this.normalDrawImages,
      this.alternateImages,
      this.alternateDrawImages
    })
    {
      imageList.ImageSize = ControlScaling.ScaleSize(this, new Size(64, 64));
      imageList.ColorDepth = ColorDepth.Depth32Bit;
    }
    this.SmallImageList = new ImageList();   // Mono gives a tile its image list (OnDrawItem needs one) from this one
  }

  public ImageList GetCurrentImageList()
  {
    return this.currentImageList;
  }

  public void SetCurrentImageList(ImageList value)
  {
    this.currentImageList = value;
  }

  protected override void OnHandleCreated(EventArgs e)
  {
    base.OnHandleCreated(e);
    // Tiles are owner-drawn only without the modern theme, and double buffering follows that
    // choice so hand-painted tiles do not flicker.
    this.OwnerDraw = !this.UseModernTheme();
    this.DoubleBuffered = this.OwnerDraw;
  }

  protected override void OnParentVisibleChanged(EventArgs e)
  {
    base.OnParentVisibleChanged(e);
    // Runs once; after that, layout changes come only from SetFullWidth and SetPages.
    if (!this.layoutPending)
      return;
    this.layoutPending = false;
    this.UpdateImageLists();
    this.ApplyLayout();
  }

  public bool GetFullWidth()
  {
    return this.fullWidth;
  }

  public void SetFullWidth(bool value)
  {
    this.fullWidth = value;
    this.ApplyLayout();
  }

  public bool GetAlternateImages()
  {
    return this.useAlternateImages;
  }

  public void SetAlternateImages(bool value)
  {
    this.useAlternateImages = value;
    // Only swaps the active lists. Each rebuild already makes both variants, and OnDrawItem reads
    // the flag at paint time.
    this.UpdateImageLists();
  }

  public bool GetShowNumbers()
  {
    return this.showNumbers;
  }

  public void SetShowNumbers(bool value)
  {
    this.showNumbers = value;
  }

  protected override void OnResize(EventArgs e)
  {
    base.OnResize(e);
  }

  private void UpdateImageLists()
  {
    // While disposing, the lists are detached instead of swapped.
    if (this.Disposing)
    {
      this.LargeImageList = null;
      this.SetCurrentImageList(null);
    }
    else
    {
      this.LargeImageList = !this.useAlternateImages ? this.normalImages : this.alternateImages;
      this.SetCurrentImageList(!this.useAlternateImages ? this.normalDrawImages : this.alternateDrawImages);
    }
  }

  private void ApplyLayout()
  {
    // Both modes use Tile view. Full width uses 36-pixel icons and an 8-point font, with its tile
    // size set in RebuildItems. Grid mode uses a fixed 71 by 70 tile with 64-pixel icons. Each
    // branch rebuilds so every image is redrawn at the new size.
    if (this.fullWidth)
    {
      this.View = View.Tile;
      this.Font = new Font(ResourceStrings.GetString(-1392408054), 8f);
      this.FullRowSelect = true;
      foreach (ImageList imageList in new ImageList[]
      {
        this.normalImages,
        this.normalDrawImages,
        this.alternateImages,
        this.alternateDrawImages
      })
        imageList.ImageSize = ControlScaling.ScaleSize(this, new Size(36, 36));
      this.RebuildItems();
    }
    else
    {
      this.View = View.Tile;
      this.TileSize = ControlScaling.ScaleSize(this, new Size(71, 70));
      foreach (ImageList imageList in new ImageList[]
      {
        this.normalImages,
        this.normalDrawImages,
        this.alternateImages,
        this.alternateDrawImages
      })
        imageList.ImageSize = ControlScaling.ScaleSize(this, new Size(64, 64));
      this.RebuildItems();
    }
  }

  public void SetPages(IEnumerable<CodeRange> items)
  {
    // In a form with an MDI parent, only the first five pages are kept, plus CodeRange.Default()
    // wherever it falls. For example, eight pages with Default seventh keep indices 0–4 and 6.
    if (this.Parent is BaseForm && ((BaseForm) this.Parent).hasMdiParent)
    {
      List<CodeRange> limited = new List<CodeRange>();
      int count = 0;
      foreach (CodeRange range in items)
      {
        if (count < 5 || range == CodeRange.Default())
          limited.Add(range);
        ++count;
      }
      this.pages = limited;
    }
    else
      this.pages = items;
    this.RebuildItems();
  }

  private void RebuildItems()
  {
    // Nothing is shown until SetPages has run.
    if (this.pages == null)
      return;
    if (this.Disposing)
      return;
    this.UpdateImageLists();
    // pages is enumerated twice, once to count and once to build, so it must yield the same
    // sequence both times.
    int count = 0;
    foreach (CodeRange range in this.pages)
      ++count;
    if (this.fullWidth)
    {
      // Uses the TileSize height already in place. For example, 12 items at 35 pixels make 420,
      // which exceeds a 400-pixel control, so the tile width loses the scroll bar width as well as
      // 6 pixels.
      bool needsScrollBar = count * this.TileSize.Height > this.Height;
      this.TileSize = new Size(this.Width - 6 - (needsScrollBar ? SystemInformation.VerticalScrollBarWidth : 0), ControlScaling.ScaleHeight(this, 35));
    }
    this.Items.Clear();
    List<ListViewItem> newItems = new List<ListViewItem>();
    // Emptying every list restarts image indices at 0, so they line up with item order.
    this.normalDrawImages.Images.Clear();
    this.normalImages.Images.Clear();
    this.alternateDrawImages.Images.Clear();
    this.alternateImages.Images.Clear();
    int number = 1;
    bool themed = this.UseModernTheme();
    foreach (CodeRange range in this.pages)
    {
      ListViewItem item = new ListViewItem(string.Empty);
      // Without the theme no images are added, so the ImageIndex set below stays -1 and OnDrawItem
      // paints the tile instead.
      if (themed)
      {
        this.normalImages.Images.Add(this.CreateItemImage(number, range, false, false));
        this.alternateImages.Images.Add(this.CreateItemImage(number, range, true, false));
      }
      if (this.fullWidth)
      {
        // Only full-width rows carry caption text; grid tiles show just their image.
        item.Text = range.Caption();
        if (range == CodeRange.Default())
          item.Font = new Font(item.Font, FontStyle.Bold);
      }
      // Count - 1 is the image just added, so the nth item uses the nth image.
      item.ImageIndex = this.normalImages.Images.Count - 1;
      item.Tag = range;
      item.Selected = false;
      newItems.Add(item);
      ++number;
    }
    this.Items.AddRange(newItems.ToArray());
    // AutoArrange is on for one refresh so the control places the new items, then off so the
    // positions set below are not rearranged.
    this.AutoArrange = true;
    this.Refresh();
    this.AutoArrange = false;
    // Mono's ListView takes set positions as moves within its own grid, which scrambles the order and fails
    // when the list shrinks: there the list keeps its own layout.
    if (Type.GetType("Mono.Runtime") != null)
    {
      this.Refresh();
      return;
    }
    if (this.fullWidth)
    {
      for (int index = 0; index < this.Items.Count; ++index)
        this.Items[index].Position = new Point(6, index * this.TileSize.Height);
    }
    else
    {
      // Columns are whatever fits beside a scroll bar, with at least one, and the leftover width
      // centres the grid. For example, width 500, bar 17 and tile 71 give 483/71 = 6.8, so 6
      // columns. Then 20 items make 4 rows; 4×70 = 280 fits a 300-high control, so there is no bar
      // and the offset is (500 − 426)/2 = 37.
      double columnsFit = (double)(this.Width - SystemInformation.VerticalScrollBarWidth) / this.TileSize.Width;
      int columns = (int)Math.Floor(columnsFit);
      if (columns < 1)
        columns = 1;
      double rows = Math.Ceiling((double)this.Items.Count / columns);
      int scrollBarWidth = rows * this.TileSize.Height > this.Height ? SystemInformation.VerticalScrollBarWidth : 0;
      int offset = (this.Width - columns * this.TileSize.Width - scrollBarWidth) / 2;
      for (int index = 0; index < this.Items.Count; ++index)
        this.Items[index].Position = new Point(offset + index % columns * this.TileSize.Width, index / columns * this.TileSize.Height);
    }
    this.Refresh();
  }

  private Image CreateItemImage(int number, CodeRange range, bool alternate, bool selected)
  {
    // Size follows normalImages, which ApplyLayout keeps equal to the other lists.
    Bitmap image = new Bitmap(this.normalImages.ImageSize.Width, this.normalImages.ImageSize.Height, PixelFormat.Format32bppArgb);
    Graphics graphics = Graphics.FromImage(image);
    if (this.UseModernTheme())
      graphics.Clear(Color.Transparent);
    else if (selected)
      graphics.Clear(SystemColors.Highlight);
    else
      graphics.Clear(SystemColors.Window);
    this.DrawItemContent(number, range, alternate, selected, graphics, 0, 0);
    graphics.Dispose();
    return image;
  }

  private void DrawItemContent(int number, CodeRange range, bool alternate, bool selected, Graphics graphics, int x, int y)
  {
    graphics.SmoothingMode = SmoothingMode.AntiAlias;
    graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
    Brush brush = SystemBrushes.WindowText;
    if (selected)
      brush = SystemBrushes.HighlightText;
    StringFormat stringFormat = new StringFormat();
    stringFormat.Alignment = StringAlignment.Center;
    stringFormat.LineAlignment = StringAlignment.Center;
    // A negative RangeStart has no character to show, so Default draws a bitmap and any other page
    // draws its caption in bold.
    if (range.RangeStart() < 0)
    {
      if (this.fullWidth)
      {
        if (range == CodeRange.Default())
          graphics.DrawImage(ImageResources.GetBitmap12(), new Rectangle(new Point(x, y), ControlScaling.ScaleSize(this, new Size(36, 36))));
        else
          using (Font font = new Font(ResourceStrings.GetString(-1392408042), 4f, FontStyle.Bold)) graphics.DrawString(range.Caption(), font, brush, new Rectangle(x, y, this.normalImages.ImageSize.Height, this.normalImages.ImageSize.Height), stringFormat);
      }
      else if (range == CodeRange.Default())
        graphics.DrawImage(ImageResources.GetBitmap11(), new Rectangle(new Point(x, y), ControlScaling.ScaleSize(this, new Size(64, 64))));
      else
        using (Font font = new Font(ResourceStrings.GetString(-1392408042), 10f, FontStyle.Bold)) graphics.DrawString(range.Caption(), font, brush, new Rectangle(new Point(x, y), ControlScaling.ScaleSize(this, new Size(64, 64))), stringFormat);
    }
    else
    {
      // The tile shows the character at RangeStart. The alternate variant shows the one at
      // RangeEnd when RangeEnd is non-zero.
      string str = ((char) range.RangeStart()).ToString();
      if (range.RangeEnd() != 0 && alternate)
        str = ((char) range.RangeEnd()).ToString();
      if (this.fullWidth)
        using (Font font = new Font(ResourceStrings.GetString(-1392408054), 22f, FontStyle.Bold)) graphics.DrawString(str, font, brush, new Rectangle(x, y, this.normalImages.ImageSize.Height, this.normalImages.ImageSize.Height), stringFormat);
      else
        using (Font font = new Font(ResourceStrings.GetString(-1392408054), 26f, FontStyle.Bold)) graphics.DrawString(str, font, brush, new Rectangle(new Point(x, y), ControlScaling.ScaleSize(this, new Size(64, 64))), stringFormat);
    }
    // Numbers go only on the first ten tiles, drawn as number % 10, so the tenth shows 0.
    if (!this.GetShowNumbers() || number > 10)
    {
      stringFormat.Dispose();
      return;
    }
    if (this.fullWidth)
      using (Font font = new Font(ResourceStrings.GetString(-1392407957), 6f, FontStyle.Regular)) graphics.DrawString((number % 10).ToString(), font, brush, new Rectangle(new Point(x, y), ControlScaling.ScaleSize(this, new Size(10, 14))), stringFormat);
    else
      using (Font font = new Font(ResourceStrings.GetString(-1392407957), 7f, FontStyle.Regular)) graphics.DrawString((number % 10).ToString(), font, brush, new Rectangle(new Point(x, y), ControlScaling.ScaleSize(this, new Size(24, 24))), stringFormat);
    stringFormat.Dispose();
  }

  /// <summary>
  /// Case-insensitive substring search over captions that returns the first matching index or -1. A
  /// null text throws.
  /// </summary>
  internal int FindItemIndex(string text)
  {
    int index = 0;
    while (index < this.Items.Count)
    {
      if (((CodeRange) this.Items[index].Tag).Caption().ToLower().Contains(text.ToLower()))
        return index;
      ++index;
    }
    return -1;
  }

  /// <summary>
  /// Selected tiles use system brushes, which must not be disposed. Only the brushes created here
  /// for unselected tiles are disposed at the end.
  /// </summary>
  protected override void OnDrawItem(DrawListViewItemEventArgs e)
  {
    Brush backBrush;
    Brush textBrush;
    if (e.Item.Selected)
    {
      backBrush = SystemBrushes.Highlight;
      textBrush = SystemBrushes.HighlightText;
    }
    else
    {
      backBrush = new SolidBrush(this.BackColor);
      textBrush = new SolidBrush(this.ForeColor);
    }
    // Uses the Draw list matching the alternate flag, or LargeImageList when none is set.
    ImageList imageList = this.GetCurrentImageList() ?? this.LargeImageList;
    e.Graphics.FillRectangle(backBrush, e.Bounds);
    if (e.Item.ImageList != null && imageList != null)
    {
      int offsetX = 2;
      // Centres the icon vertically: a 70-high tile with a 64-pixel icon gives an offset of 3.
      int offsetY = (e.Bounds.Height - imageList.ImageSize.Height) / 2;
      // Index + 1 gives the same numbering RebuildItems uses.
      this.DrawItemContent(e.Item.Index + 1, (CodeRange) e.Item.Tag, this.GetAlternateImages(), e.Item.Selected, e.Graphics, e.Bounds.X + offsetX, e.Bounds.Y + offsetY);
    }
    // Caption text is drawn only when the tile is wider than the icon plus 10 pixels, which
    // happens in full-width rows.
    if (e.Bounds.Width > this.LargeImageList.ImageSize.Width + 10)
    {
      e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
      StringFormat stringFormat = new StringFormat();
      stringFormat.Alignment = StringAlignment.Near;
      stringFormat.LineAlignment = StringAlignment.Center;
      int textOffset = this.LargeImageList.ImageSize.Width + 4;
      e.Graphics.DrawString(e.Item.Text, e.Item.Font, textBrush, new Rectangle(e.Bounds.X + textOffset, e.Bounds.Y, e.Bounds.Width - textOffset, e.Bounds.Height), stringFormat);
      stringFormat.Dispose();
    }
    using (Pen pen = new Pen(this.BackColor, 4f))
      e.Graphics.DrawRectangle(pen, e.Bounds.X - 2, e.Bounds.Y - 1, e.Bounds.Width + 4, e.Bounds.Height + 2);
    if (!e.Item.Selected)
    {
      backBrush.Dispose();
      textBrush.Dispose();
    }
    base.OnDrawItem(e);
  }

  /// <summary>
  /// Reads columns from the live layout: the index of the first item whose top differs from item
  /// 0's. It returns the item count when all items share a row, and 1 when the list is empty. For
  /// example, tops 0, 0, 0, 70 give 3.
  /// </summary>
  public int GetColumnCount()
  {
    if (this.Items.Count == 0)
      return 1;
    int y = this.GetItemRect(0).Y;
    for (int index = 1; index < this.Items.Count; ++index)
    {
      Rectangle itemRect = this.GetItemRect(index);
      if (itemRect.Y != y)
        return index;
    }
    return this.Items.Count;
  }

  /// <summary>
  /// Steps one row at a time from the second row and counts until an item's bottom passes the
  /// client height, counting that row too. With 70-pixel tiles and a 300-high client, rows end at
  /// 140, 210, 280 and 350, giving 4.
  /// </summary>
  public int GetRowCount()
  {
    int columns = this.GetColumnCount();
    int rows = 0;
    if (this.Items.Count == 0)
      return 0;
    Rectangle itemRect = this.GetItemRect(0);
    int top = itemRect.Top;
    for (int index = columns; index < this.Items.Count; index += columns)
    {
      itemRect = this.GetItemRect(index);
      if (itemRect.Bottom - top > 0)
      {
        ++rows;
        itemRect = this.GetItemRect(index);
        if (itemRect.Bottom - top > this.ClientSize.Height)
          return rows;
      }
    }
    return rows;
  }

  /// <summary>
  /// Index of the first selected item, or fallback when nothing is selected.
  /// </summary>
  public int GetSelectedIndexOr(int fallback)
  {
    if (this.SelectedItems.Count == 0)
      return fallback;
    return this.Items.IndexOf(this.SelectedItems[0]);
  }

  public void MoveDown()
  {
    // Adding the column count moves one row down; nothing happens past the end.
    int target = this.GetSelectedIndexOr(0) + this.GetColumnCount();
    if (target >= this.Items.Count)
      return;
    this.SelectedItems.Clear();
    this.Items[target].Selected = true;
    // EnsureVisible scrolls so the new selection stays on screen.
    this.SelectedItems[0].EnsureVisible();
  }

  public void MoveUp()
  {
    int target = this.GetSelectedIndexOr(0) - this.GetColumnCount();
    if (target < 0)
      return;
    this.SelectedItems.Clear();
    this.Items[target].Selected = true;
    this.SelectedItems[0].EnsureVisible();
  }

  public void MoveLeft()
  {
    int current = this.GetSelectedIndexOr(0);
    // An index divisible by the column count starts a row, so left stops there.
    if (current % this.GetColumnCount() == 0 || current <= 0)
      return;
    this.SelectedItems.Clear();
    this.Items[current - 1].Selected = true;
    this.SelectedItems[0].EnsureVisible();
  }

  public void MoveRight()
  {
    int current = this.GetSelectedIndexOr(0);
    int next = current + 1;
    // Right stops when the next index would start a new row or the current item is the last.
    if (next % this.GetColumnCount() == 0 || current >= this.Items.Count - 1)
      return;
    this.SelectedItems.Clear();
    this.Items[current + 1].Selected = true;
    this.SelectedItems[0].EnsureVisible();
  }

  public void PageDown()
  {
    int columns = this.GetColumnCount();
    // Jumps a page of rows, then steps back a row at a time while past the end, keeping the
    // column. For example, 20 items, 6 columns, 4 rows and selection 5 give 29, then 23, then 17.
    int target = this.GetSelectedIndexOr(0) + this.GetRowCount() * columns;
    while (target >= this.Items.Count)
      target -= columns;
    if (target < 0)
      return;
    this.SelectedItems.Clear();
    this.Items[target].Selected = true;
    this.SelectedItems[0].EnsureVisible();
  }

  public void ScrollForward()
  {
    // Treats the item under (20, 20) as the top-left visible one and scrolls without changing the
    // selection. With 4 rows it makes visible the item 2 + 4 − 1 = 5 rows below it.
    ListViewItem item = this.HitTest(new Point(20, 20)).Item;
    if (item == null)
      return;
    int columns = this.GetColumnCount();
    int target = item.Index + ((int)Math.Ceiling(this.GetRowCount() / 2.0) + this.GetRowCount() - 1) * columns;
    Console.WriteLine(item.Index.ToString() + ResourceStrings.GetString(-1392407943) + target.ToString());
    while (target >= this.Items.Count)
      target -= columns;
    if (target < 0)
      return;
    this.Items[target].EnsureVisible();
  }

  public void PageUp()
  {
    int columns = this.GetColumnCount();
    // Mirror of PageDown: steps forward a row at a time until the index is not negative, which
    // stays in the same column.
    int target = this.GetSelectedIndexOr(0) - this.GetRowCount() * columns;
    while (target < 0)
      target += columns;
    if (target >= this.Items.Count)
      return;
    this.SelectedItems.Clear();
    this.Items[target].Selected = true;
    this.SelectedItems[0].EnsureVisible();
  }

  public void ScrollBackward()
  {
    ListViewItem item = this.HitTest(new Point(20, 20)).Item;
    if (item == null)
      return;
    int columns = this.GetColumnCount();
    // Scrolls back by half the visible rows, rounded up, without touching the selection.
    int target = item.Index - (int)Math.Ceiling(this.GetRowCount() / 2.0) * columns;
    while (target < 0)
      target += columns;
    if (target >= this.Items.Count)
      return;
    this.Items[target].EnsureVisible();
  }

  /// <summary>
  /// Only the arrow and page keys move the selection; any other key is ignored.
  /// </summary>
  public void HandleKey(Keys key)
  {
    switch (key)
    {
      case Keys.Down:
        this.MoveDown();
        break;
      case Keys.Up:
        this.MoveUp();
        break;
      case Keys.Left:
        this.MoveLeft();
        break;
      case Keys.Right:
        this.MoveRight();
        break;
      case Keys.PageUp:
        this.PageUp();
        break;
      case Keys.PageDown:
        this.PageDown();
        break;
    }
  }
}
