/*
 * Shows an intro window that waits for the welcome panel's OK, then fades groups of controls in
 * one after another on a 10 ms timer and finally offers a continue button. Other threads drive the
 * later hint stage through the public Invoke methods and ShowCharacter, which marshal onto the UI
 * thread and swallow any exception Invoke throws. ShowCharacter lays out the editor hint once,
 * puts a character from a CodeRange into the toggle label, and starts a second timer that waits
 * and then fades the hint controls. Both timers read and write fadeCounter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

internal sealed partial class IntroForm : Form
{
    /// <summary>
    /// IntroTimer_Tick walks the outer array in order and fades every fader of the current inner
    /// array together.
    /// </summary>
    private ControlFader[][] fadeGroups;

    private int groupIndex;

    /// <summary>
    /// The intro timer counts by 4 from 0 to 300 per group; the hint timer counts by 3 from -900,
    /// treating negative values as a wait.
    /// </summary>
    private int fadeCounter;

    /// <summary>
    /// The hint timer fades these and hides their targets when it stops.
    /// </summary>
    private ControlFader[] hintFaders;

    /// <summary>
    /// When set, IntroTimer_Tick disables itself, and ShowIcons and ShowIconsSwapped may show the
    /// editor controls.
    /// </summary>
    private bool introFinished;

    /// <summary>
    /// Limits UpdateHint's relayout, font change and close-panel reveal to its first call.
    /// </summary>
    private bool hintLayoutDone;

    private IContainer components;

    private PictureBox backgroundPictureBox;

    private Label titleLabel;

    private TextBox sampleTextBox;

    private Panel welcomePanel;

    private Label welcomeLabel;

    private Button welcomeOkButton;

    private Label welcomeLine3Label;

    private Label welcomeLine2Label;

    private PictureBox editorPictureBox;

    private Label editorLabel;

    private Label keyLabel;

    private PictureBox arrowPictureBox;

    private Label accentCaptionLabel;

    private Label accentKeyLabel;

    private PictureBox handPictureBox;

    private Timer introTimer;

    private Panel continuePanel;

    private Label continueLabel;

    private Button continueButton;

    private Panel togglePanel;

    private Label toggleLabel;

    private Timer hintTimer;

    private Panel closePanel;

    private Label closeTitleLabel;

    private Label closeTextLabel;

    private Button closeButton;

    protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
    {
        base.ScaleControl(factor, specified);
        // Runs after the base scaling, so the cached size reflects the factor just applied.
        ControlScaling.CacheControlSize(this, factor);
    }

    private void WelcomeOkButton_Click(object sender, EventArgs e)
    {
        // Focus moves off the button before the panel that holds it is hidden.
        this.backgroundPictureBox.Focus();
        this.welcomePanel.Visible = false;
        this.introTimer.Enabled = true;
    }

    private void IntroTimer_Tick(object sender, EventArgs e)
    {
        if (this.introFinished)
        {
            this.introTimer.Enabled = false;
            return;
        }
        // Example: the counter goes 4, 8, … 300 over 75 ticks and passes 255 at tick 64, so the
        // fade value is clamped from then on; the tick after it reaches 300 moves to the next
        // group.
        if (this.fadeCounter >= 300)
        {
            this.groupIndex++;
            this.fadeCounter = 0;
        }
        // Checked after advancing, so the index is never read past the last group.
        if (this.groupIndex == this.fadeGroups.Length)
        {
            this.introTimer.Enabled = false;
            this.continuePanel.Visible = true;
            AcceptButton = continueButton;
            return;
        }
        this.fadeCounter += 4;
        foreach (ControlFader fader in this.fadeGroups[this.groupIndex])
        {
            fader.FadeTowardWhite((byte)Math.Min(this.fadeCounter, 255));
        }
    }

    private void ContinueButton_Click(object sender, EventArgs e)
    {
        this.InvokeFinishIntro();
    }

    /// <summary>
    /// Invoke runs FinishIntro on the UI thread and waits for it, and any exception is discarded;
    /// the wrappers below follow the same pattern.
    /// </summary>
    private void InvokeFinishIntro()
    {
        try
        {
            this.Invoke(new MethodInvoker(this.FinishIntro));
        }
        catch
        {
        }
    }

    public void InvokeHideIcons()
    {
        try
        {
            this.Invoke(new MethodInvoker(this.HideIcons));
        }
        catch
        {
        }
    }

    public void InvokeShowIcons()
    {
        try
        {
            this.Invoke(new MethodInvoker(this.ShowIcons));
        }
        catch
        {
        }
    }

    /// <summary>
    /// The state object carries the range and flag to UpdateHint on the UI thread.
    /// </summary>
    public void ShowCharacter(CodeRange range, bool useAlternate)
    {
        CharacterHintState state = new CharacterHintState();
        state.source = range;
        state.useAlternate = useAlternate;
        state.form = this;
        try
        {
            this.Invoke(new MethodInvoker(state.UpdateHint));
        }
        catch
        {
        }
    }

    public void InvokeShowIconsSwapped()
    {
        try
        {
            this.Invoke(new MethodInvoker(this.ShowIconsSwapped));
        }
        catch
        {
        }
    }

    private void CloseButton_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    private void ContinueLabel_Click(object sender, EventArgs e)
    {
        AcceptButton = continueButton;
    }

    private void IntroForm_Load(object sender, EventArgs e)
    {
        RegistryHelper.WriteBoolValue(string.Empty, ResourceStrings.GetString(-1392406865), true);
    }

    private void IntroForm_Shown(object sender, EventArgs e)
    {
        WindowHelper.MakeTopMost(this);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Also wires the hint timer's tick handler, which fades the hint faders with 255 minus
    /// fadeCounter and hides their targets once the counter passes 255.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(IntroForm));
        this.titleLabel = new Label();
        this.sampleTextBox = new TextBox();
        this.welcomePanel = new Panel();
        this.welcomeLine3Label = new Label();
        this.welcomeLine2Label = new Label();
        this.welcomeOkButton = new Button();
        this.welcomeLabel = new Label();
        this.editorLabel = new Label();
        this.keyLabel = new Label();
        this.accentCaptionLabel = new Label();
        this.accentKeyLabel = new Label();
        this.introTimer = new Timer(this.components);
        this.continuePanel = new Panel();
        this.continueLabel = new Label();
        this.continueButton = new Button();
        this.togglePanel = new Panel();
        this.toggleLabel = new Label();
        this.hintTimer = new Timer(this.components);
        this.closePanel = new Panel();
        this.closeButton = new Button();
        this.closeTextLabel = new Label();
        this.closeTitleLabel = new Label();
        this.handPictureBox = new PictureBox();
        this.arrowPictureBox = new PictureBox();
        this.editorPictureBox = new PictureBox();
        this.backgroundPictureBox = new PictureBox();
        this.welcomePanel.SuspendLayout();
        this.continuePanel.SuspendLayout();
        this.togglePanel.SuspendLayout();
        this.closePanel.SuspendLayout();
        ((ISupportInitialize)this.handPictureBox).BeginInit();
        ((ISupportInitialize)this.arrowPictureBox).BeginInit();
        ((ISupportInitialize)this.editorPictureBox).BeginInit();
        ((ISupportInitialize)this.backgroundPictureBox).BeginInit();
        this.SuspendLayout();

        this.titleLabel.AutoSize = true;
        this.titleLabel.BackColor = Color.White;
        this.titleLabel.Font = new Font(ResourceStrings.GetString(-1392409476), 21.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        this.titleLabel.Location = new Point(113, 161);
        this.titleLabel.Name = ResourceStrings.GetString(-1392408478);
        this.titleLabel.Size = new Size(487, 33);
        this.titleLabel.TabIndex = 1;
        this.titleLabel.Text = ResourceStrings.GetString(-1392409514);

        this.sampleTextBox.BackColor = Color.White;
        this.sampleTextBox.BorderStyle = BorderStyle.None;
        this.sampleTextBox.Font = new Font(ResourceStrings.GetString(-1392409476), 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        this.sampleTextBox.Location = new Point(119, 216);
        this.sampleTextBox.Multiline = true;
        this.sampleTextBox.Name = ResourceStrings.GetString(-1392409467);
        this.sampleTextBox.Size = new Size(304, 176);
        this.sampleTextBox.TabIndex = 2;
        this.sampleTextBox.Visible = false;

        this.welcomePanel.BackColor = Color.FromArgb(255, 255, 128);
        this.welcomePanel.BorderStyle = BorderStyle.FixedSingle;
        this.welcomePanel.Controls.Add(this.welcomeLine3Label);
        this.welcomePanel.Controls.Add(this.welcomeLine2Label);
        this.welcomePanel.Controls.Add(this.welcomeOkButton);
        this.welcomePanel.Controls.Add(this.welcomeLabel);
        this.welcomePanel.Location = new Point(411, 17);
        this.welcomePanel.Name = ResourceStrings.GetString(-1392406589);
        this.welcomePanel.Size = new Size(303, 162);
        this.welcomePanel.TabIndex = 3;

        this.welcomeLine3Label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.welcomeLine3Label.Font = new Font(ResourceStrings.GetString(-1392408563), 14.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.welcomeLine3Label.Location = new Point(3, 101);
        this.welcomeLine3Label.Name = ResourceStrings.GetString(-1392408354);
        this.welcomeLine3Label.Size = new Size(295, 28);
        this.welcomeLine3Label.TabIndex = 3;
        this.welcomeLine3Label.Text = ResourceStrings.GetString(-1392409450);
        this.welcomeLine3Label.TextAlign = ContentAlignment.TopCenter;

        this.welcomeLine2Label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.welcomeLine2Label.Font = new Font(ResourceStrings.GetString(-1392408563), 14.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.welcomeLine2Label.Location = new Point(3, 66);
        this.welcomeLine2Label.Name = ResourceStrings.GetString(-1392409359);
        this.welcomeLine2Label.Size = new Size(295, 28);
        this.welcomeLine2Label.TabIndex = 2;
        this.welcomeLine2Label.Text = ResourceStrings.GetString(-1392409348);
        this.welcomeLine2Label.TextAlign = ContentAlignment.TopCenter;

        this.welcomeOkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.welcomeOkButton.Location = new Point(223, 134);
        this.welcomeOkButton.Name = ResourceStrings.GetString(-1392409305);
        this.welcomeOkButton.Size = new Size(75, 23);
        this.welcomeOkButton.TabIndex = 1;
        this.welcomeOkButton.Text = ResourceStrings.GetString(-1392409291);
        this.welcomeOkButton.UseVisualStyleBackColor = true;
        this.welcomeOkButton.Click += new EventHandler(this.WelcomeOkButton_Click);

        this.welcomeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.welcomeLabel.Font = new Font(ResourceStrings.GetString(-1392408563), 14.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.welcomeLabel.Location = new Point(3, 7);
        this.welcomeLabel.Name = ResourceStrings.GetString(-1392408416);
        this.welcomeLabel.Size = new Size(295, 52);
        this.welcomeLabel.TabIndex = 0;
        this.welcomeLabel.Text = ResourceStrings.GetString(-1392409340);
        this.welcomeLabel.TextAlign = ContentAlignment.TopCenter;

        this.editorLabel.BackColor = Color.White;
        this.editorLabel.Font = new Font(ResourceStrings.GetString(-1392408563), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.editorLabel.Location = new Point(106, 330);
        this.editorLabel.Name = ResourceStrings.GetString(-1392409270);
        this.editorLabel.Size = new Size(238, 23);
        this.editorLabel.TabIndex = 5;
        this.editorLabel.Text = ResourceStrings.GetString(-1392409253);
        this.editorLabel.TextAlign = ContentAlignment.TopCenter;

        this.keyLabel.BackColor = Color.White;
        this.keyLabel.Font = new Font(ResourceStrings.GetString(-1392408563), 26.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.keyLabel.Location = new Point(353, 263);
        this.keyLabel.Name = ResourceStrings.GetString(-1392409209);
        this.keyLabel.Size = new Size(44, 44);
        this.keyLabel.TabIndex = 6;
        this.keyLabel.Text = ResourceStrings.GetString(-1392409199);
        this.keyLabel.TextAlign = ContentAlignment.TopCenter;

        this.accentCaptionLabel.BackColor = Color.White;
        this.accentCaptionLabel.Font = new Font(ResourceStrings.GetString(-1392408563), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.accentCaptionLabel.Location = new Point(365, 330);
        this.accentCaptionLabel.Name = ResourceStrings.GetString(-1392409191);
        this.accentCaptionLabel.Size = new Size(118, 23);
        this.accentCaptionLabel.TabIndex = 8;
        this.accentCaptionLabel.Text = ResourceStrings.GetString(-1392409110);
        this.accentCaptionLabel.TextAlign = ContentAlignment.TopCenter;

        this.accentKeyLabel.BackColor = Color.White;
        this.accentKeyLabel.Font = new Font(ResourceStrings.GetString(-1392408563), 26.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.accentKeyLabel.Location = new Point(458, 263);
        this.accentKeyLabel.Name = ResourceStrings.GetString(-1392409149);
        this.accentKeyLabel.Size = new Size(44, 44);
        this.accentKeyLabel.TabIndex = 9;
        this.accentKeyLabel.Text = ResourceStrings.GetString(-1392409133);
        this.accentKeyLabel.TextAlign = ContentAlignment.TopCenter;

        this.introTimer.Interval = 10;
        this.introTimer.Tick += new EventHandler(this.IntroTimer_Tick);

        this.continuePanel.BackColor = Color.FromArgb(255, 255, 128);
        this.continuePanel.BorderStyle = BorderStyle.FixedSingle;
        this.continuePanel.Controls.Add(this.continueLabel);
        this.continuePanel.Controls.Add(this.continueButton);
        this.continuePanel.Location = new Point(368, 367);
        this.continuePanel.Name = ResourceStrings.GetString(-1392409125);
        this.continuePanel.Size = new Size(265, 41);
        this.continuePanel.TabIndex = 4;
        this.continuePanel.Visible = false;

        this.continueLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.continueLabel.Font = new Font(ResourceStrings.GetString(-1392408563), 14.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.continueLabel.Location = new Point(3, 7);
        this.continueLabel.Name = ResourceStrings.GetString(-1392409050);
        this.continueLabel.Size = new Size(173, 28);
        this.continueLabel.TabIndex = 2;
        this.continueLabel.Text = ResourceStrings.GetString(-1392409039);
        this.continueLabel.TextAlign = ContentAlignment.TopCenter;
        this.continueLabel.Click += new EventHandler(this.ContinueLabel_Click);

        this.continueButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.continueButton.Location = new Point(182, 9);
        this.continueButton.Name = ResourceStrings.GetString(-1392409077);
        this.continueButton.Size = new Size(75, 23);
        this.continueButton.TabIndex = 1;
        this.continueButton.Text = ResourceStrings.GetString(-1392409291);
        this.continueButton.UseVisualStyleBackColor = true;
        this.continueButton.Click += new EventHandler(this.ContinueButton_Click);

        this.togglePanel.BackColor = Color.FromArgb(255, 255, 128);
        this.togglePanel.Controls.Add(this.toggleLabel);
        this.togglePanel.Location = new Point(72, 331);
        this.togglePanel.Name = ResourceStrings.GetString(-1392409064);
        this.togglePanel.Size = new Size(337, 34);
        this.togglePanel.TabIndex = 5;
        this.togglePanel.Visible = false;

        this.toggleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.toggleLabel.Font = new Font(ResourceStrings.GetString(-1392408054), 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.toggleLabel.Location = new Point(3, 8);
        this.toggleLabel.Name = ResourceStrings.GetString(-1392408981);
        this.toggleLabel.Size = new Size(331, 24);
        this.toggleLabel.TabIndex = 2;
        this.toggleLabel.Text = ResourceStrings.GetString(-1392408963);
        this.toggleLabel.TextAlign = ContentAlignment.TopCenter;

        this.hintTimer.Interval = 10;
        this.hintTimer.Tick += (sender, e) =>
        {
            this.fadeCounter += 3;
            if (this.fadeCounter > 255)
            {
                this.fadeCounter = 255;
                this.hintTimer.Enabled = false;
                foreach (ControlFader fader in this.hintFaders)
                {
                    fader.GetTarget().Visible = false;
                }
                return;
            }
            if (this.fadeCounter >= 0)
            {
                foreach (ControlFader fader in this.hintFaders)
                {
                    fader.FadeTowardWhite((byte)(255 - this.fadeCounter));
                }
            }
        };

        this.closePanel.BackColor = Color.LightGoldenrodYellow;
        this.closePanel.BorderStyle = BorderStyle.FixedSingle;
        this.closePanel.Controls.Add(this.closeButton);
        this.closePanel.Controls.Add(this.closeTextLabel);
        this.closePanel.Controls.Add(this.closeTitleLabel);
        this.closePanel.Location = new Point(37, 375);
        this.closePanel.Name = ResourceStrings.GetString(-1392408920);
        this.closePanel.Size = new Size(691, 47);
        this.closePanel.TabIndex = 11;
        this.closePanel.Visible = false;

        this.closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.closeButton.Location = new Point(620, 4);
        this.closeButton.Name = ResourceStrings.GetString(-1392409959);
        this.closeButton.Size = new Size(65, 38);
        this.closeButton.TabIndex = 4;
        this.closeButton.Text = ResourceStrings.GetString(-1392408901);
        this.closeButton.UseVisualStyleBackColor = true;
        this.closeButton.Click += new EventHandler(this.CloseButton_Click);

        this.closeTextLabel.Font = new Font(ResourceStrings.GetString(-1392408563), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.closeTextLabel.Location = new Point(4, 22);
        this.closeTextLabel.Name = ResourceStrings.GetString(-1392408941);
        this.closeTextLabel.Size = new Size(618, 22);
        this.closeTextLabel.TabIndex = 3;
        this.closeTextLabel.Text = ResourceStrings.GetString(-1392408930);
        this.closeTextLabel.TextAlign = ContentAlignment.TopCenter;

        this.closeTitleLabel.Font = new Font(ResourceStrings.GetString(-1392408563), 11.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.closeTitleLabel.Location = new Point(3, 2);
        this.closeTitleLabel.Name = ResourceStrings.GetString(-1392408289);
        this.closeTitleLabel.Size = new Size(618, 26);
        this.closeTitleLabel.TabIndex = 2;
        this.closeTitleLabel.Text = ResourceStrings.GetString(-1392408825);
        this.closeTitleLabel.TextAlign = ContentAlignment.TopCenter;

        this.handPictureBox.Image = (Image)resources.GetObject(ResourceStrings.GetString(-1392408746));
        this.handPictureBox.Location = new Point(509, 205);
        this.handPictureBox.Name = ResourceStrings.GetString(-1392408663);
        this.handPictureBox.Size = new Size(107, 150);
        this.handPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
        this.handPictureBox.TabIndex = 10;
        this.handPictureBox.TabStop = false;

        this.arrowPictureBox.Image = (Image)resources.GetObject(ResourceStrings.GetString(-1392408646));
        this.arrowPictureBox.Location = new Point(400, 257);
        this.arrowPictureBox.Name = ResourceStrings.GetString(-1392408691);
        this.arrowPictureBox.Size = new Size(50, 50);
        this.arrowPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
        this.arrowPictureBox.TabIndex = 7;
        this.arrowPictureBox.TabStop = false;

        this.editorPictureBox.Image = (Image)resources.GetObject(ResourceStrings.GetString(-1392408674));
        this.editorPictureBox.Location = new Point(106, 236);
        this.editorPictureBox.Name = ResourceStrings.GetString(-1392408591);
        this.editorPictureBox.Size = new Size(238, 87);
        this.editorPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
        this.editorPictureBox.TabIndex = 4;
        this.editorPictureBox.TabStop = false;

        this.backgroundPictureBox.Image = (Image)resources.GetObject(ResourceStrings.GetString(-1392408159));
        this.backgroundPictureBox.Location = new Point(12, 12);
        this.backgroundPictureBox.Name = ResourceStrings.GetString(-1392408135);
        this.backgroundPictureBox.Size = new Size(707, 400);
        this.backgroundPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
        this.backgroundPictureBox.TabIndex = 0;
        this.backgroundPictureBox.TabStop = false;

        this.AcceptButton = this.welcomeOkButton;
        this.AutoScaleDimensions = new SizeF(96f, 96f);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.ClientSize = new Size(731, 424);
        this.Controls.Add(this.continuePanel);
        this.Controls.Add(this.closePanel);
        this.Controls.Add(this.togglePanel);
        this.Controls.Add(this.welcomePanel);
        this.Controls.Add(this.handPictureBox);
        this.Controls.Add(this.accentKeyLabel);
        this.Controls.Add(this.accentCaptionLabel);
        this.Controls.Add(this.arrowPictureBox);
        this.Controls.Add(this.keyLabel);
        this.Controls.Add(this.editorLabel);
        this.Controls.Add(this.editorPictureBox);
        this.Controls.Add(this.sampleTextBox);
        this.Controls.Add(this.titleLabel);
        this.Controls.Add(this.backgroundPictureBox);
        this.Icon = (Icon)resources.GetObject(ResourceStrings.GetString(-1392406578));
        this.MaximizeBox = false;
        this.Name = ResourceStrings.GetString(-1392408638);
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = ResourceStrings.GetString(-1392408621);
        this.Load += new EventHandler(this.IntroForm_Load);
        this.Shown += new EventHandler(this.IntroForm_Shown);
        this.welcomePanel.ResumeLayout(false);
        this.continuePanel.ResumeLayout(false);
        this.togglePanel.ResumeLayout(false);
        this.closePanel.ResumeLayout(false);
        ((ISupportInitialize)this.handPictureBox).EndInit();
        ((ISupportInitialize)this.arrowPictureBox).EndInit();
        ((ISupportInitialize)this.editorPictureBox).EndInit();
        ((ISupportInitialize)this.backgroundPictureBox).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private void HideIcons()
    {
        // Already on the UI thread, so the nested Invoke runs FinishIntro synchronously before the
        // editor controls are hidden.
        this.InvokeFinishIntro();
        this.editorPictureBox.Visible = false;
        this.editorLabel.Visible = false;
    }

    private void ShowIcons()
    {
        // Before the intro finishes, calls leave the editor controls as they are.
        if (this.introFinished)
        {
            this.editorPictureBox.Visible = true;
            this.editorLabel.Visible = true;
        }
    }

    private void ShowIconsSwapped()
    {
        if (this.introFinished)
        {
            this.editorLabel.Visible = true;
            this.editorPictureBox.Visible = true;
        }
    }

    private sealed class CharacterHintState
    {
        public void UpdateHint()
        {
            if (!this.form.hintLayoutDone)
            {
                // Positions go through ControlScaling to match the scaling cached in ScaleControl;
                // the picture sits 3 scaled pixels below the label.
                this.form.editorLabel.Location = ControlScaling.ScalePoint(this.form, new Point(420, 210));
                this.form.editorLabel.Size = new Size(this.form.editorPictureBox.Width, ControlScaling.ScaleHeight(this.form, 70));
                this.form.editorPictureBox.Location = new Point(this.form.editorLabel.Left, this.form.editorLabel.Bottom + ControlScaling.ScaleHeight(this.form, 3));
                this.form.editorLabel.Font = new Font(this.form.editorLabel.Font.FontFamily, 13f, FontStyle.Bold);
                if (NativeMethods.IsForegroundNotepad())
                {
                    this.form.editorLabel.Text = ResourceStrings.GetString(-1392409769);
                }
                else
                {
                    this.form.editorLabel.Text = ResourceStrings.GetString(-1392409629);
                }
                this.form.closePanel.Visible = true;
            }
            this.form.hintLayoutDone = true;
            this.form.editorLabel.Visible = true;
            this.form.editorPictureBox.Visible = true;
            // Example: a range whose end is '\0' always shows its start character; otherwise
            // useAlternate picks the end character.
            string text = ((char)this.source.RangeStart()).ToString();
            if (this.source.RangeEnd() != '\0' && this.useAlternate)
            {
                text = ((char)this.source.RangeEnd()).ToString();
            }
            this.form.toggleLabel.Text = ResourceStrings.GetString(-1392409563) + text + ResourceStrings.GetString(-1392409538);
            foreach (ControlFader c in this.form.hintFaders)
            {
                // Puts every hint fader at 255, the value the hint fade starts from.
                c.FadeTowardWhite(byte.MaxValue);
            }
            this.form.togglePanel.Visible = true;
            this.form.toggleLabel.Visible = true;
            // Stepping by 3 from -900 gives 300 waiting ticks, then 86 fading ticks from 255 down
            // to 0, before the timer stops and hides the targets.
            this.form.fadeCounter = -900;
            this.form.hintTimer.Enabled = true;
        }

        public IntroForm form;

        public CodeRange source;

        public bool useAlternate;
    }
}
