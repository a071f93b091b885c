using System;
using System.Windows.Forms;

internal sealed class KeyPromptForm : HostForm
{
    private System.ComponentModel.IContainer components;
    private Label captionLabel;
    private Label characterLabel;
    private Label hintLabel;
    private PictureBox logoPictureBox;
    private char character;
    private bool swapCase;
    private CodeRange range;

    public KeyPromptForm(char ch, CodeRange entry, bool swapCase)
    {
        InitializeComponent();
        ControlScaling.FitPictureBox(logoPictureBox);
        character = ch;
        this.swapCase = swapCase;
        range = entry;
        if (swapCase)
        {
            characterLabel.Text = characterLabel.Text.Replace(ResourceStrings.GetString(-1392400158), ((char)entry.RangeEnd()).ToString());
            return;
        }
        characterLabel.Text = characterLabel.Text.Replace(ResourceStrings.GetString(-1392400158), ((char)entry.RangeStart()).ToString());
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        captionLabel = new Label();
        characterLabel = new Label();
        hintLabel = new Label();
        logoPictureBox = new PictureBox();
        ((System.ComponentModel.ISupportInitialize)logoPictureBox).BeginInit();
        SuspendLayout();
        captionLabel.Font = new System.Drawing.Font(ResourceStrings.GetString(-1392408563), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        captionLabel.Location = new System.Drawing.Point(12, 72);
        captionLabel.Name = ResourceStrings.GetString(-1392408478);
        captionLabel.Size = new System.Drawing.Size(292, 28);
        captionLabel.TabIndex = 1;
        captionLabel.Text = ResourceStrings.GetString(-1392400378);
        captionLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        characterLabel.Font = new System.Drawing.Font(ResourceStrings.GetString(-1392408563), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        characterLabel.Location = new System.Drawing.Point(12, 105);
        characterLabel.Name = ResourceStrings.GetString(-1392408416);
        characterLabel.Size = new System.Drawing.Size(292, 28);
        characterLabel.TabIndex = 2;
        characterLabel.Text = ResourceStrings.GetString(-1392400271);
        characterLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        hintLabel.Font = new System.Drawing.Font(ResourceStrings.GetString(-1392408563), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        hintLabel.Location = new System.Drawing.Point(12, 138);
        hintLabel.Name = ResourceStrings.GetString(-1392409359);
        hintLabel.Size = new System.Drawing.Size(292, 28);
        hintLabel.TabIndex = 3;
        hintLabel.Text = ResourceStrings.GetString(-1392400291);
        hintLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        logoPictureBox.Image = ((System.Drawing.Image)(ImageResources.GetBitmap10()));
        logoPictureBox.Location = new System.Drawing.Point(90, 12);
        logoPictureBox.Name = ResourceStrings.GetString(-1392408135);
        logoPictureBox.Size = new System.Drawing.Size(136, 49);
        logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        logoPictureBox.TabIndex = 15;
        logoPictureBox.TabStop = false;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        BackColor = System.Drawing.Color.White;
        ClientSize = new System.Drawing.Size(316, 175);
        Controls.Add(logoPictureBox);
        Controls.Add(hintLabel);
        Controls.Add(characterLabel);
        Controls.Add(captionLabel);
        Name = ResourceStrings.GetString(-1392400252);
        StartPosition = FormStartPosition.Manual;
        ((System.ComponentModel.ISupportInitialize)logoPictureBox).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    public override char GetKeyChar()
    {
        return character;
    }

    public override void ProcessKey(KeyUtils.KeyInput input, Keys key, bool handled, ref Message message, InputContext context)
    {
        base.ProcessKey(input, key, handled, ref message, context);
        if (input == KeyUtils.KeyInput.Up)
        {
            CloseTarget = DataCache.GetGlyphMap()[character][0];
            CloseSwapCase = swapCase;
            CloseMode = CloseMode2.Paste;
            ScreenUsageTracker.RecordScreen(ScreenUsageTracker.ScreenKind.KeyPrompt);
            Close();
            Classifier.PasteEntry(this, range, swapCase);
        }
        else
        {
            if (key == Keys.Escape && !handled)
                Close();
        }
    }

    public override void SetWindowState(WindowMode mode, bool lockSize)
    {
        Screen screen = NativeMethods.GetActiveScreen();
        this.Left = screen.Bounds.Left + screen.Bounds.Width / 2 - Width / 2;
        Top = screen.Bounds.Top + screen.Bounds.Height / 2 - Height / 2;
        base.SetWindowState(mode, lockSize);
    }
}
