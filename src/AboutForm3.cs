using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using KeyFlag = KeyUtils.KeyFlag;

internal sealed class AboutForm3 : Form
{
    private IContainer components;

    private PictureBox logoPictureBox;
    private Button checkUpdateButton;
    private Button logOutButton;
    private Button closeButton;
    private Label productNameLabel;
    private Panel logoPanel;
    private Label versionLabel;
    private PictureBox sponsorButton;
    private Label licenseLabel;
    private Label statusLabel;

    public AboutForm3()
    {
        InitializeComponent();
        ControlScaling.FitPictureBox(this.logoPictureBox);

        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.versionLabel.Text = AppSettings.GetProductVersion();

        if (AppSettings.GetEdition() >= Edition.Licensed)
        {
            this.sponsorButton.Visible = false;
            this.productNameLabel.Top -= ControlScaling.ScaleHeight(this, 21);
            this.licenseLabel.Top -= ControlScaling.ScaleHeight(this, 21);
            this.statusLabel.Top -= ControlScaling.ScaleHeight(this, 27);
            this.Height -= ControlScaling.ScaleHeight(this, 54);
        }

        if (!ViewSettings.GetStartWithWindows() || !ViewSettings.IsRegisteredForStartup())
        {
            this.statusLabel.Text = ResourceStrings.GetString(-1392405065);
            this.statusLabel.ForeColor = Color.Red;
            return;
        }

        if (ViewSettings.GetKeyGroups().Contains(KeyFlag.None))
        {
            if (NativeMethods.IsProcessElevated())
            {
                this.statusLabel.Text += ResourceStrings.GetString(-1392405038);
                return;
            }

            this.statusLabel.Text += ResourceStrings.GetString(-1392404948);
            return;
        }

        if (AppSettings.GetEdition() <= Edition.Trial)
        {
            this.statusLabel.Text = ResourceStrings.GetString(-1392404986);
            this.statusLabel.ForeColor = Color.RoyalBlue;
            this.statusLabel.Cursor = Cursors.Hand;
            this.statusLabel.Click += new System.EventHandler(this.sponsorButton_Click);
            return;
        }

        this.statusLabel.Visible = false;
        this.productNameLabel.Top += ControlScaling.ScaleHeight(this, 28);
        this.licenseLabel.Top += ControlScaling.ScaleHeight(this, 28);
    }

    private void sponsorButton_MouseEnter(object sender, EventArgs e)
    {
        this.sponsorButton.Image = ImageResources.GetBitmap06();
    }

    private void sponsorButton_MouseLeave(object sender, EventArgs e)
    {
        this.sponsorButton.Image = ImageResources.GetBitmap05();
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void checkUpdateButton_Click(object sender, EventArgs e)
    {
        AppEnvironment.Current().CheckForUpdates();
        Close();
    }

    private void logOutButton_Click(object sender, EventArgs e)
    {
        AppEnvironment.Current().LogOut();
        Close();
    }

    private void sponsorButton_Click(object sender, EventArgs e)
    {
        try
        {
            Process.Start(ResourceStrings.GetString(-1392404928) + ErrorLog.GetQueryString());
        }
        catch (Exception ex)
        {
            if (!(ex is Win32Exception))
                ErrorLog.Log(ex);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm3));
        this.checkUpdateButton = new System.Windows.Forms.Button();
        this.logOutButton = new System.Windows.Forms.Button();
        this.closeButton = new System.Windows.Forms.Button();
        this.productNameLabel = new System.Windows.Forms.Label();
        this.logoPanel = new System.Windows.Forms.Panel();
        this.versionLabel = new System.Windows.Forms.Label();
        this.logoPictureBox = new System.Windows.Forms.PictureBox();
        this.sponsorButton = new System.Windows.Forms.PictureBox();
        this.licenseLabel = new System.Windows.Forms.Label();
        this.statusLabel = new System.Windows.Forms.Label();
        this.logoPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sponsorButton)).BeginInit();
        this.SuspendLayout();
        // 
        // checkUpdateButton
        // 
        this.checkUpdateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.checkUpdateButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.checkUpdateButton.Location = new System.Drawing.Point(384, 193);
        this.checkUpdateButton.Name = "checkUpdateButton";
        this.checkUpdateButton.Size = new System.Drawing.Size(149, 40);
        this.checkUpdateButton.TabIndex = 3;
        this.checkUpdateButton.Text = "Check for Updates";
        this.checkUpdateButton.UseVisualStyleBackColor = true;
        this.checkUpdateButton.Click += new System.EventHandler(this.checkUpdateButton_Click);
        // 
        // logOutButton
        // 
        this.logOutButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.logOutButton.Location = new System.Drawing.Point(384, 239);
        this.logOutButton.Name = "okButton";
        this.logOutButton.Size = new System.Drawing.Size(149, 40);
        this.logOutButton.TabIndex = 4;
        this.logOutButton.Text = "Log Out";
        this.logOutButton.UseVisualStyleBackColor = true;
        this.logOutButton.Click += new System.EventHandler(this.logOutButton_Click);
        // 
        // closeButton
        // 
        this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.closeButton.Location = new System.Drawing.Point(384, 303);
        this.closeButton.Name = ResourceStrings.GetString(-1392409959);
        this.closeButton.Size = new System.Drawing.Size(149, 37);
        this.closeButton.TabIndex = 2;
        this.closeButton.Text = ResourceStrings.GetString(-1392408901);
        this.closeButton.UseVisualStyleBackColor = true;
        this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
        // 
        // productNameLabel
        // 
        this.productNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.productNameLabel.Location = new System.Drawing.Point(12, 162);
        this.productNameLabel.Name = ResourceStrings.GetString(-1392408478);
        this.productNameLabel.Size = new System.Drawing.Size(352, 30);
        this.productNameLabel.TabIndex = 1;
        this.productNameLabel.Text = ResourceStrings.GetString(-1392404789);
        this.productNameLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // logoPanel
        // 
        this.logoPanel.BackColor = System.Drawing.Color.White;
        this.logoPanel.Controls.Add(this.versionLabel);
        this.logoPanel.Controls.Add(this.logoPictureBox);
        this.logoPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.logoPanel.Location = new System.Drawing.Point(0, 0);
        this.logoPanel.Name = "logoPanel";
        this.logoPanel.Size = new System.Drawing.Size(545, 119);
        this.logoPanel.TabIndex = 0;
        // 
        // versionLabel
        // 
        this.versionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
        this.versionLabel.Location = new System.Drawing.Point(12, 86);
        this.versionLabel.Name = "versionLabel";
        this.versionLabel.Size = new System.Drawing.Size(197, 27);
        this.versionLabel.TabIndex = 0;
        this.versionLabel.Text = "[Product Version]";
        this.versionLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // logoPictureBox
        // 
        this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("logoPictureBox.Image")));
        this.logoPictureBox.Location = new System.Drawing.Point(18, 14);
        this.logoPictureBox.Name = "logoPictureBox";
        this.logoPictureBox.Size = new System.Drawing.Size(186, 67);
        this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.logoPictureBox.TabIndex = 14;
        this.logoPictureBox.TabStop = false;
        // 
        // sponsorButton
        // 
        this.sponsorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.sponsorButton.Cursor = System.Windows.Forms.Cursors.Hand;
        this.sponsorButton.Image = ImageResources.GetBitmap05();
        this.sponsorButton.Location = new System.Drawing.Point(380, 139);
        this.sponsorButton.Name = "sponsorButton";
        this.sponsorButton.Size = new System.Drawing.Size(157, 48);
        this.sponsorButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.sponsorButton.TabIndex = 21;
        this.sponsorButton.TabStop = false;
        this.sponsorButton.MouseLeave += new System.EventHandler(this.sponsorButton_MouseLeave);
        this.sponsorButton.Click += new System.EventHandler(this.sponsorButton_Click);
        this.sponsorButton.MouseEnter += new System.EventHandler(this.sponsorButton_MouseEnter);
        // 
        // licenseLabel
        // 
        this.licenseLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.licenseLabel.Location = new System.Drawing.Point(12, 199);
        this.licenseLabel.Name = ResourceStrings.GetString(-1392408416);
        this.licenseLabel.Size = new System.Drawing.Size(352, 45);
        this.licenseLabel.TabIndex = 22;
        this.licenseLabel.Text = ResourceStrings.GetString(-1392404650);
        this.licenseLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // statusLabel
        // 
        this.statusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.statusLabel.ForeColor = System.Drawing.Color.LimeGreen;
        this.statusLabel.Location = new System.Drawing.Point(12, 271);
        this.statusLabel.Name = "statusLabel";
        this.statusLabel.Size = new System.Drawing.Size(352, 51);
        this.statusLabel.TabIndex = 23;
        this.statusLabel.Text = "Status";
        this.statusLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // AboutForm3
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Control;
        this.CancelButton = this.closeButton;
        this.ClientSize = new System.Drawing.Size(545, 352);
        this.Controls.Add(this.statusLabel);
        this.Controls.Add(this.licenseLabel);
        this.Controls.Add(this.checkUpdateButton);
        this.Controls.Add(this.sponsorButton);
        this.Controls.Add(this.logoPanel);
        this.Controls.Add(this.productNameLabel);
        this.Controls.Add(this.closeButton);
        this.Controls.Add(this.logOutButton);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.Name = "AboutDialog";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = ResourceStrings.GetString(-1392408520);
        this.logoPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sponsorButton)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
