using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

internal sealed class DiacriticsWindow : ItemPickerForm
{
    private IContainer components;

    private char character;
    private Keys startKey;
    private bool startKeyDown = false;
    private bool firstPressOfStartKey = false;
    private CodeRange[] diacritics;
    private ProcessPopup popup;

    private bool shiftHandled = true;

    public DiacriticsWindow(Keys triggerKey, char c, CodeRange[] variants, bool upperCase)
    {
        InitializeComponent();
        ControlScaling.FitPictureBox(LogoBox);

        startKey = triggerKey;
        character = c;
        diacritics = variants;
        shiftHandled = !InputContext.IsShiftPressed();

        if (upperCase) UpperCaseCheck.Checked = true;

        EntryList.SetShowNumbers(ViewSettings.GetShowNumbers());
        if (ViewSettings.GetListStyle() == ViewSettings.ListStyle.List) ListLayoutCheck.Checked = true;

        List<CodeRange> allDiacritics = new List<CodeRange>();
        allDiacritics.AddRange(variants);
        if (AppSettings.Current().PickUpDownCycling && AppSettings.Current().ShowAllUpEntry) allDiacritics.Add(CodeRange.Default());

        this.EntryList.SetPages(allDiacritics);
    }

    private DiacriticsWindow() => InitializeComponent();

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ((System.ComponentModel.ISupportInitialize)(this.LogoBox)).BeginInit();
        this.SuspendLayout();
        // 
        // DiacriticsWindow
        // 
        this.UpperCaseCheck.Location = new System.Drawing.Point(62, 74);
        this.LowerCaseCheck.Location = new System.Drawing.Point(12, 74);
        this.PasteButton.Location = new System.Drawing.Point(175, 327);
        this.EntryList.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        this.EntryList.Location = new System.Drawing.Point(12, 102);
        this.EntryList.Size = new System.Drawing.Size(238, 216);
        this.ListLayoutCheck.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.ListLayoutCheck.Location = new System.Drawing.Point(228, 74);
        this.TileLayoutCheck.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.TileLayoutCheck.Location = new System.Drawing.Point(203, 74);
        this.TileLayoutCheck.CheckedChanged += new System.EventHandler(ListStyleCheck_CheckedChanged);
        this.LogoBox.Location = new System.Drawing.Point(63, 12);
        this.HintLabel.Location = new System.Drawing.Point(9, 325);
        this.HintLabel.Size = new System.Drawing.Size(160, 26);
        this.HintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(262, 362);
        this.Name = "DiacriticsForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        ((System.ComponentModel.ISupportInitialize)(this.LogoBox)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    public override char Character => character;

    public static DiacriticsWindow Create()
    {
        DiacriticsWindow window = new DiacriticsWindow();
        window.hasMdiParent = true;
        if (ViewSettings.GetUnfilteredListStyle() == ViewSettings.ListStyle.List) window.ListLayoutCheck.Checked = true;

        List<CodeRange> allRanges = new List<CodeRange>();
        foreach (CodeRange[] group in DataCache.GetGlyphMap().Values)
            allRanges.AddRange(group);

        allRanges.Add(CodeRange.Default());
        window.EntryList.SetPages(allRanges);
        return window;
    }

    public override void Window_KeyEvent(KeyInput source, Keys changedKey, bool keyDown, ref Message m, InputContext context)
    {
        base.Window_KeyEvent(source, changedKey, keyDown, ref m, context);

        if (source == KeyInput.Hook && EntryList.GetSelectedIndexOr(-1) == -1)
            EntryList.Items[0].Selected = true;

        if (source == KeyInput.Hook && firstPressOfStartKey)
        {
            ConfirmSelection();
            return;
        }

        if (changedKey == startKey && keyDown)
            startKeyDown = true;

        if (keyDown)
        {
            bool isShiftKey = changedKey == Keys.ShiftKey || changedKey == Keys.LShiftKey || changedKey == Keys.RShiftKey;

            // The shift press that opened the window is swallowed once
            if (!shiftHandled && isShiftKey)
            {
                shiftHandled = true;
                return;
            }

            if (isShiftKey || changedKey == Keys.Capital)
                SwitchCase();
        }

        if (!keyDown)
        {
            EntryList.HandleKey(changedKey);

            switch (changedKey)
            {
                case Keys.Return:
                    CompleteSelection(true);
                    return;
                case Keys.Escape:
                    Close();
                    break;
                default:
                    break;
            }

            char typed = KeyUtils.ToChar(changedKey, context.GetKeyState());
            int number = -1;
            if (changedKey >= Keys.NumPad0 && changedKey <= Keys.NumPad9)
                number = changedKey - Keys.NumPad0;

            if (number == -1)
            {
                if (int.TryParse(typed.ToString(), out number))
                {
                    if (number < 0 || number > 9) number = -1;
                }
                else
                {
                    number = -1;
                }
            }

            if (EntryList.GetShowNumbers() && number != -1)
            {
                if (number == 0) number = 10;
                number--;
                if (number < EntryList.Items.Count)
                {
                    EntryList.SelectedItems.Clear();
                    EntryList.Items[number].Selected = true;
                    ConfirmSelection();
                }
            }

            if (changedKey == startKey && startKeyDown)
            {
                firstPressOfStartKey = true;
                SelectNext();
            }

            int index = -1;
            switch (KeyUtils.ToBaseChar(KeyUtils.ToChar(changedKey, context.GetKeyState())))
            {
                case ',':
                    index = EntryList.FindItemIndex(ResourceStrings.GetString(-1392405920));
                    break;
                case '\'':
                    if (character.ToString().ToLower() == ResourceStrings.GetString(-1392405899))
                    {
                        index = EntryList.FindItemIndex(ResourceStrings.GetString(-1392405920));
                    }
                    else
                    {
                        index = EntryList.FindItemIndex(ResourceStrings.GetString(-1392405891));
                        if (index == -1) index = EntryList.FindItemIndex(ResourceStrings.GetString(-1392405920));
                    }
                    break;
                case '"':
                    index = EntryList.FindItemIndex(ResourceStrings.GetString(-1392405940));
                    break;
                case '`':
                    index = EntryList.FindItemIndex(ResourceStrings.GetString(-1392405849));
                    break;
                case '~':
                    index = EntryList.FindItemIndex(ResourceStrings.GetString(-1392405834));
                    break;
                case '^':
                    index = EntryList.FindItemIndex(ResourceStrings.GetString(-1392405883));
                    break;
                case '.':
                    index = EntryList.FindItemIndex(ResourceStrings.GetString(-1392405857));
                    break;
                case '-':
                case '_':
                    index = EntryList.FindItemIndex(ResourceStrings.GetString(-1392405774));
                    if (index == -1) index = EntryList.FindItemIndex(ResourceStrings.GetString(-1392405824));
                    break;
            }

            if (index > -1)
            {
                EntryList.SelectedItems.Clear();
                EntryList.Items[index].Selected = true;
                ConfirmSelection();
            }
        }
    }

    private void SelectNext()
    {
        if (EntryList.Items.Count > 0)
        {
            int next = EntryList.GetSelectedIndexOr(-1) + 1;
            if (next >= EntryList.Items.Count) next = 0;

            EntryList.SelectedItems.Clear();
            EntryList.Items[next].Selected = true;
            EntryList.SelectedItems[0].EnsureVisible();
        }
    }

    private void ListStyleCheck_CheckedChanged(object sender, System.EventArgs e)
    {
        if (hasMdiParent)   // the window of all characters keeps the unfiltered list style
        {
            ViewSettings.SetUnfilteredListStyle(ListLayoutCheck.Checked ? ViewSettings.ListStyle.List : ViewSettings.ListStyle.Tiles);
            return;
        }

        if (ListLayoutCheck.Checked)
        {
            ViewSettings.SetListStyle(ViewSettings.ListStyle.List);
            return;
        }

        ViewSettings.SetListStyle(ViewSettings.ListStyle.Tiles);
    }

    public override void SetWindowState(BaseForm.WindowMode mode, bool lockSize)
    {
        Screen activeScreen = NativeMethods.GetCursorScreen();

        Left = activeScreen.Bounds.Left + activeScreen.Bounds.Width / 2 - this.Width / 2;
        Top = activeScreen.Bounds.Top + activeScreen.Bounds.Height / 2 - this.Height / 2;

        HintLabel.Visible = ViewSettings.GetShowHints();
        if (ViewSettings.GetAlignHintsLeft()) HintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        this.popup = ProcessPopup.TryCreateFor(this);
        if (this.popup != null)
            this.popup.ShowBelowOwner();

        base.SetWindowState(mode, lockSize);

        if (this.popup != null)
            this.popup.RestoreHeight();
    }

    protected override void CompleteSelection(bool doSwitchConfirmed)
    {
        if (EntryList.SelectedItems.Count == 1)
        {
            CodeRange usedDiacritic = (CodeRange)EntryList.SelectedItems[0].Tag;

            if (!ReferenceEquals(usedDiacritic, CodeRange.Default()))
                ScreenUsageTracker.RecordScreen(ScreenUsageTracker.ScreenKind.Diacritics);
        }

        base.CompleteSelection(doSwitchConfirmed);
    }
}
