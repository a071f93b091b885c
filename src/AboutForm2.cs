using System.Drawing;
using System.Windows.Forms;

internal sealed class AboutForm2 : BaseForm
{
    private System.ComponentModel.IContainer components;
    private Label titleLabel;
    private Label infoLabel;

    public AboutForm2()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        titleLabel = new Label();
        infoLabel = new Label();
        SuspendLayout();
        titleLabel.Font = new System.Drawing.Font(ResourceStrings.GetString(-1392408563), 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        titleLabel.Location = new System.Drawing.Point(10, 9);
        titleLabel.Name = ResourceStrings.GetString(-1392408478);
        titleLabel.Size = new System.Drawing.Size(114, 106);
        titleLabel.TabIndex = 0;
        titleLabel.Text = ResourceStrings.GetString(-1392397434);
        titleLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        infoLabel.Font = new System.Drawing.Font(ResourceStrings.GetString(-1392408563), 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        infoLabel.Location = new System.Drawing.Point(11, 124);
        infoLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        infoLabel.Name = ResourceStrings.GetString(-1392408416);
        infoLabel.Size = new System.Drawing.Size(112, 134);
        infoLabel.TabIndex = 1;
        infoLabel.Text = ResourceStrings.GetString(-1392397320);
        infoLabel.TextAlign = ContentAlignment.TopCenter;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = System.Drawing.Color.White;
        ClientSize = new System.Drawing.Size(135, 266);
        ControlBox = false;
        Controls.Add(infoLabel);
        Controls.Add(titleLabel);
        base.FormBorderStyle = FormBorderStyle.Sizable;
        Name = ResourceStrings.GetString(-1392397286);
        Text = string.Empty;
        ResumeLayout(false);
    }

    protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
    {
        base.ScaleControl(factor, specified);
        ControlScaling.CacheControlSize(this, factor);
    }

    public override void SetWindowState(WindowMode mode, bool lockSize)
    {
        ClientSize = ControlScaling.ScaleSize(this, new System.Drawing.Size(135, 266));
        base.SetWindowState(mode, lockSize);
    }
}
