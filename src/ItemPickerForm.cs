using System;
using System.Windows.Forms;

// A window listing variants to pick one from (DiacriticsWindow); the pick goes into the foreground application.
internal class ItemPickerForm : BaseForm
{
    internal CheckBox PlainTextCheck;   // upper case
    internal CheckBox RichTextCheck;    // lower case
    internal Button PasteButton;
    internal PageListView EntryList;
    internal CheckBox NewestCheck;      // list style
    internal CheckBox OldestCheck;      // tile style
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
        bool upper = PlainTextCheck.Checked;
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
    public void ResetCheckBoxes()
    {
        PlainTextCheck.Checked = !PlainTextCheck.Checked;
    }

    private void CaseCheck_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox other = sender == PlainTextCheck ? RichTextCheck : PlainTextCheck;
        other.Checked = !((CheckBox)sender).Checked;
        EntryList.SetAlternateImages(PlainTextCheck.Checked);
        EntryList.Invalidate();
    }

    private void StyleCheck_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox other = sender == NewestCheck ? OldestCheck : NewestCheck;
        other.Checked = !((CheckBox)sender).Checked;
        EntryList.SetFullWidth(NewestCheck.Checked);
    }

    private void InitializeComponent()
    {
        PlainTextCheck = new CheckBox();
        RichTextCheck = new CheckBox();
        PasteButton = new Button();
        EntryList = new PageListView();
        NewestCheck = new CheckBox();
        OldestCheck = new CheckBox();
        LogoBox = new PictureBox();
        HintLabel = new Label();
        ((System.ComponentModel.ISupportInitialize)LogoBox).BeginInit();
        SuspendLayout();
        foreach (CheckBox check in new CheckBox[] { PlainTextCheck, RichTextCheck, NewestCheck, OldestCheck })
        {
            check.Appearance = Appearance.Button;
            check.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            check.Size = new System.Drawing.Size(24, 24);
        }
        RichTextCheck.Size = new System.Drawing.Size(48, 24);
        RichTextCheck.Text = "abc";
        RichTextCheck.Checked = true;
        RichTextCheck.CheckedChanged += CaseCheck_CheckedChanged;
        PlainTextCheck.Size = new System.Drawing.Size(48, 24);
        PlainTextCheck.Text = "ABC";
        PlainTextCheck.CheckedChanged += CaseCheck_CheckedChanged;
        NewestCheck.Text = "\u2261";
        NewestCheck.CheckedChanged += StyleCheck_CheckedChanged;
        OldestCheck.Text = "\u25A6";
        OldestCheck.Checked = true;
        OldestCheck.CheckedChanged += StyleCheck_CheckedChanged;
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
        Controls.Add(PlainTextCheck);
        Controls.Add(RichTextCheck);
        Controls.Add(PasteButton);
        Controls.Add(EntryList);
        Controls.Add(NewestCheck);
        Controls.Add(OldestCheck);
        Controls.Add(LogoBox);
        Controls.Add(HintLabel);
        ((System.ComponentModel.ISupportInitialize)LogoBox).EndInit();
        ResumeLayout(false);
    }
}
