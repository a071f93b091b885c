/// <summary>
/// Shows a welcome window with a 128x128 picture, four labels and no control box. SetWindowState
/// resizes it from its 525x214 design size and centers it on the active screen before the base
/// applies the mode.
/// </summary>
internal sealed class WelcomeDialog : BaseForm
{
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.Label label1;

    private System.Windows.Forms.Label label2;

    private System.Windows.Forms.Label label3;

    private System.Windows.Forms.Label label5;

    private System.Windows.Forms.PictureBox pictureBox1;
    public WelcomeDialog()
    {
        InitializeComponent();
        ControlScaling.FitPictureBox(pictureBox1);
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(WelcomeDialog));
        label1 = new System.Windows.Forms.Label();
        label2 = new System.Windows.Forms.Label();
        label3 = new System.Windows.Forms.Label();
        label5 = new System.Windows.Forms.Label();
        pictureBox1 = new System.Windows.Forms.PictureBox();
        ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
        SuspendLayout();
        label1.AutoSize = true;
        label1.Font = new System.Drawing.Font(ResourceStrings.GetString(-1392408563), 12f, System.Drawing.FontStyle.Bold,
            System.Drawing.GraphicsUnit.Point, 0);
        label1.Location = new System.Drawing.Point(156, 35);
        label1.Name = ResourceStrings.GetString(-1392408478);
        label1.Size = new System.Drawing.Size(357, 22);
        label1.TabIndex = 0;
        label1.Text = ResourceStrings.GetString(-1392408467);
        label2.Font = new System.Drawing.Font(ResourceStrings.GetString(-1392408563), 9.75f, System.Drawing.FontStyle.Bold,
            System.Drawing.GraphicsUnit.Point, 0);
        label2.Location = new System.Drawing.Point(157, 75);
        label2.Name = ResourceStrings.GetString(-1392408416);
        label2.Size = new System.Drawing.Size(357, 42);
        label2.TabIndex = 1;
        label2.Text = ResourceStrings.GetString(-1392408397);
        label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        label3.Font = new System.Drawing.Font(ResourceStrings.GetString(-1392408563), 12f, System.Drawing.FontStyle.Bold,
            System.Drawing.GraphicsUnit.Point, 0);
        label3.Location = new System.Drawing.Point(12, 152);
        label3.Name = ResourceStrings.GetString(-1392408354);
        label3.Size = new System.Drawing.Size(504, 22);
        label3.TabIndex = 3;
        label3.Text = ResourceStrings.GetString(-1392408279);
        label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        label5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        label5.AutoSize = false;
        label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        label5.Location = new System.Drawing.Point(12, 192);
        label5.Name = ResourceStrings.GetString(-1392408289);
        label5.Size = new System.Drawing.Size(500, 13);
        label5.TabIndex = 4;
        label5.Text = ResourceStrings.GetString(-1392408214);
        pictureBox1.Image = (System.Drawing.Image)componentResourceManager.GetObject(ResourceStrings.GetString(-1392408159));
        pictureBox1.Location = new System.Drawing.Point(12, 12);
        pictureBox1.Name = ResourceStrings.GetString(-1392408135);
        pictureBox1.Size = new System.Drawing.Size(128, 128);
        pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        pictureBox1.TabIndex = 5;
        pictureBox1.TabStop = false;
        AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.Color.White;
        ClientSize = new System.Drawing.Size(525, 214);
        ControlBox = false;
        Controls.Add(pictureBox1);
        Controls.Add(label5);
        Controls.Add(label3);
        Controls.Add(label2);
        Controls.Add(label1);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
        Name = ResourceStrings.GetString(-1392408177);
        StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        Text = string.Empty;
        ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
    protected override void ScaleControl(System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified)
    {
        base.ScaleControl(factor, specified);
        // Runs after base scaling so that the cached size reflects the factor just applied.
        ControlScaling.CacheControlSize(this, factor);
    }
    public override void SetWindowState(BaseForm.WindowMode mode, bool lockSize)
    {
        ClientSize = new System.Drawing.Size(ControlScaling.ScalePoint(this, new System.Drawing.Point(525, 214)));
        var screen = NativeMethods.GetActiveScreen();
        // ClientSize is set first so that Width reflects the new size. For example, a 1920-wide
        // screen at left 0 and a Width of 541 give 960 - 270 = 690.
        Left = screen.Bounds.Left + (screen.Bounds.Width / 2) - (Width / 2);
        Top = screen.Bounds.Top + (screen.Bounds.Height / 2) - (Height / 2);
        base.SetWindowState(mode, lockSize);
    }
}
