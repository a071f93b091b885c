using System;
using System.Windows.Forms;

// A window listing variants to pick one from (DiacriticsWindow); the pick goes into the foreground application.
internal class ItemPickerForm : BaseForm
{
    internal CheckBox UpperCaseCheck;
    internal CheckBox LowerCaseCheck;
    internal Button PasteButton;
    internal PageListView EntryList;
    internal CheckBox ListLayoutCheck;
    internal CheckBox TileLayoutCheck;
    internal PictureBox LogoBox;
    internal Label HintLabel;

    public ItemPickerForm()
    {
        InitializeComponent();
    }

    public virtual char Character => '\0';

    public void ConfirmSelection()
    {
        CompleteSelection(false);
    }

    // Inserts the selected variant (upper case when the upper case box is on) and closes;
    // the "all characters" entry opens the window of all characters instead.
    protected virtual void CompleteSelection(bool doSwitchConfirmed)
    {
        if (EntryList.SelectedItems.Count != 1)
            return;
        CodeRange range = (CodeRange)EntryList.SelectedItems[0].Tag;
        bool upper = UpperCaseCheck.Checked;
        Close();
        if (ReferenceEquals(range, CodeRange.Default()))
        {
            ScreenUsageTracker.RecordScreen(ScreenUsageTracker.ScreenKind.AllCharactersSomethingElse);
            AppEnvironment.ShowHookWindow(DiacriticsWindow.Create());
            return;
        }
        if (hasMdiParent)
            ScreenUsageTracker.RecordScreen(ScreenUsageTracker.ScreenKind.AllCharactersManual);
        Classifier.PasteEntry(this, range, upper);
    }

    // Shift or Caps Lock pressed: switches the case shown.
    public void SwitchCase()
    {
        UpperCaseCheck.Checked = !UpperCaseCheck.Checked;
    }

    private void CaseCheck_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox other = sender == UpperCaseCheck ? LowerCaseCheck : UpperCaseCheck;
        other.Checked = !((CheckBox)sender).Checked;
        EntryList.SetAlternateImages(UpperCaseCheck.Checked);
        EntryList.Invalidate();
    }

    private void StyleCheck_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox other = sender == ListLayoutCheck ? TileLayoutCheck : ListLayoutCheck;
        other.Checked = !((CheckBox)sender).Checked;
        EntryList.SetFullWidth(ListLayoutCheck.Checked);
    }

    private void InitializeComponent()
    {
        UpperCaseCheck = new CheckBox();
        LowerCaseCheck = new CheckBox();
        PasteButton = new Button();
        EntryList = new PageListView();
        ListLayoutCheck = new CheckBox();
        TileLayoutCheck = new CheckBox();
        LogoBox = new PictureBox();
        HintLabel = new Label();
        ((System.ComponentModel.ISupportInitialize)LogoBox).BeginInit();
        SuspendLayout();
        foreach (CheckBox check in new CheckBox[] { UpperCaseCheck, LowerCaseCheck, ListLayoutCheck, TileLayoutCheck })
        {
            check.Appearance = Appearance.Button;
            check.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            check.Size = new System.Drawing.Size(24, 24);
        }
        LowerCaseCheck.Size = new System.Drawing.Size(48, 24);
        LowerCaseCheck.Text = "abc";
        LowerCaseCheck.Checked = true;
        LowerCaseCheck.CheckedChanged += CaseCheck_CheckedChanged;
        UpperCaseCheck.Size = new System.Drawing.Size(48, 24);
        UpperCaseCheck.Text = "ABC";
        UpperCaseCheck.CheckedChanged += CaseCheck_CheckedChanged;
        ListLayoutCheck.Text = "\u2261";
        ListLayoutCheck.CheckedChanged += StyleCheck_CheckedChanged;
        TileLayoutCheck.Text = "\u25A6";
        TileLayoutCheck.Checked = true;
        TileLayoutCheck.CheckedChanged += StyleCheck_CheckedChanged;
        PasteButton.Size = new System.Drawing.Size(75, 23);
        PasteButton.Text = "Paste";
        PasteButton.Click += (sender, e) => ConfirmSelection();
        EntryList.MultiSelect = false;
        EntryList.HideSelection = false;
        EntryList.DoubleClick += (sender, e) => ConfirmSelection();
        LogoBox.Image = ImageResources.GetBitmap10();
        LogoBox.Size = new System.Drawing.Size(136, 49);
        LogoBox.SizeMode = PictureBoxSizeMode.StretchImage;
        LogoBox.TabStop = false;
        HintLabel.Text = "Type a number or pick one and click Paste";
        Controls.Add(UpperCaseCheck);
        Controls.Add(LowerCaseCheck);
        Controls.Add(PasteButton);
        Controls.Add(EntryList);
        Controls.Add(ListLayoutCheck);
        Controls.Add(TileLayoutCheck);
        Controls.Add(LogoBox);
        Controls.Add(HintLabel);
        ((System.ComponentModel.ISupportInitialize)LogoBox).EndInit();
        ResumeLayout(false);
    }
}
