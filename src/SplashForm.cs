/*
 * Shows a splash window whose progress bar counts down a number of steps and then closes itself.
 * The constructor sets StepCount, which is 15 for a licensed state and ranges from 2 to 15 by days
 * in use otherwise, and it sets the bar maximum to StepCount times 100. A timer wired in
 * InitializeComponent adds 1 every 10 ms and rewrites the status text every 100 units. After the
 * last unit it waits 700 ms and closes the form. The link image swaps on hover, and a click closes
 * the splash and starts a target built from a resource string and ErrorLog's query string.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

internal sealed class SplashForm : HostForm
{
	private System.ComponentModel.IContainer components;
	private Label titleLabel;
	private Label subtitleLabel;
	private ProgressBar progressBar;
	private Timer progressTimer;
	private Label statusLabel;
	protected PictureBox LogoPicture;
	private PictureBox linkPicture;
	private PictureBox step1Picture;
	private PictureBox step2Picture;
	private Label step1Label;
	private Label step2Label;
	public readonly int StepCount;
	public SplashForm()
	{
		InitializeComponent();

		ControlScaling.FitPictureBox(LogoPicture);
		ControlScaling.FitPictureBox(linkPicture);

		if (AppSettings.GetLicenseState() >= AppSettings.LicenseState.Licensed)
		{
			titleLabel.Text = ResourceStrings.GetString(-1392398101);
			titleLabel.Font = new System.Drawing.Font(titleLabel.Font.FontFamily, 12.0F, titleLabel.Font.Style);
            StepCount = 15;
		}
		else
		{
			int daysInUse = AppSettings.GetDaysInUse();
			// The unlicensed wait grows with use. For example, 12 days gives StepCount 4, a bar
			// maximum of 400 and about 400 ticks of 10 ms. Ninety days or more reaches 15.
			if (daysInUse < 5)
				StepCount = 2;
			else if (daysInUse < 10)
				StepCount = 3;
			else if (daysInUse < 15)
				StepCount = 4;
			else if (daysInUse < 20)
				StepCount = 5;
			else if (daysInUse < 25)
				StepCount = 6;
			else if (daysInUse < 30)
				StepCount = 7;
			else if (daysInUse < 35)
				StepCount = 8;
			else if (daysInUse < 40)
				StepCount = 9;
			else if (daysInUse < 50)
				StepCount = 10;
			else if (daysInUse < 60)
				StepCount = 11;
			else if (daysInUse < 70)
				StepCount = 12;
			else if (daysInUse < 80)
				StepCount = 13;
			else if (daysInUse < 90)
				StepCount = 14;
			else
				StepCount = 15;
		}

		statusLabel.Text = ResourceStrings.GetString(-1392398122) + StepCount.ToString() + ResourceStrings.GetString(-1392398072);
		progressBar.Maximum = StepCount * 100;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if ((components != null))
			{
				components.Dispose();
			}
		}
        base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.titleLabel = new System.Windows.Forms.Label();
		this.subtitleLabel = new System.Windows.Forms.Label();
		this.progressBar = new System.Windows.Forms.ProgressBar();
		this.progressTimer = new System.Windows.Forms.Timer(this.components);
		this.statusLabel = new System.Windows.Forms.Label();
		this.step1Picture = new System.Windows.Forms.PictureBox();
		this.linkPicture = new System.Windows.Forms.PictureBox();
		this.LogoPicture = new System.Windows.Forms.PictureBox();
		step2Picture = new System.Windows.Forms.PictureBox();
		step1Label = new System.Windows.Forms.Label();
		step2Label = new System.Windows.Forms.Label();
		((System.ComponentModel.ISupportInitialize)step1Picture).BeginInit();
		((System.ComponentModel.ISupportInitialize)linkPicture).BeginInit();
		((System.ComponentModel.ISupportInitialize)LogoPicture).BeginInit();
		((System.ComponentModel.ISupportInitialize)step2Picture).BeginInit();
		this.SuspendLayout();
		// 
		// titleLabel
		// 
		this.titleLabel.Font = new System.Drawing.Font(ResourceStrings.GetString(-1392408563), 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.titleLabel.Location = new System.Drawing.Point(1, 82);
		this.titleLabel.Name = ResourceStrings.GetString(-1392409359);
		this.titleLabel.Size = new System.Drawing.Size(345, 33);
		this.titleLabel.TabIndex = 3;
		this.titleLabel.Text = ResourceStrings.GetString(-1392394305);
		this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// subtitleLabel
		// 
		this.subtitleLabel.AutoSize = true;
		this.subtitleLabel.Font = new System.Drawing.Font(ResourceStrings.GetString(-1392408563), 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.subtitleLabel.Location = new System.Drawing.Point(12, 142);
		this.subtitleLabel.Name = ResourceStrings.GetString(-1392408478);
		this.subtitleLabel.Size = new System.Drawing.Size(214, 20);
		this.subtitleLabel.TabIndex = 4;
		this.subtitleLabel.Text = ResourceStrings.GetString(-1392394266);
		// 
		// progressBar
		// 
		this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
		this.progressBar.Location = new System.Drawing.Point(12, 272);
		this.progressBar.Maximum = 600;
		this.progressBar.Name = ResourceStrings.GetString(-1392410282);
		this.progressBar.Size = new System.Drawing.Size(323, 23);
		this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
		this.progressBar.TabIndex = 5;
        // 
        // progressTimer
        // 
		this.progressTimer.Enabled = true;
		this.progressTimer.Interval = 10;
		this.progressTimer.Tick += delegate (object sender, System.EventArgs e)
		{
			if (progressBar.Value != this.StepCount * 100)
			{
				progressBar.Value += 1;
				if (progressBar.Value % 100 == 0)
				{
					if (progressBar.Value == (this.StepCount - 1) * 100)
						statusLabel.Text = ResourceStrings.GetString(-1392398055);
					else
						statusLabel.Text = ResourceStrings.GetString(-1392398122) + (this.StepCount - progressBar.Value / 100).ToString() + ResourceStrings.GetString(-1392398072);
				}
				if (progressBar.Value == this.StepCount * 100)
					progressTimer.Interval = 700;
			}
			else
			{
				this.progressTimer.Enabled = false;
				Close();
			}
		};
        //
        // statusLabel
        //
        this.statusLabel.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));
        this.statusLabel.Location = new System.Drawing.Point(27, 256);
        this.statusLabel.Name = ResourceStrings.GetString(-1392408416);
        this.statusLabel.Size = new System.Drawing.Size(283, 16);
        this.statusLabel.TabIndex = 6;
        this.statusLabel.Text = ResourceStrings.GetString(-1392394294);
        this.statusLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		// 
		// step1Picture
		// 
		this.step1Picture.Image = ((System.Drawing.Image)(ImageResources.GetBitmap14()));
		this.step1Picture.Location = new System.Drawing.Point(15, 184);
		this.step1Picture.Name = ResourceStrings.GetString(-1392398325);
		this.step1Picture.Size = new System.Drawing.Size(33, 23);
		this.step1Picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		this.step1Picture.TabIndex = 18;
		this.step1Picture.TabStop = false;
		// 
		// linkPicture
		// 
        this.linkPicture.Cursor = Cursors.Hand;
		this.linkPicture.Image = ((System.Drawing.Image)(ImageResources.GetBitmap03()));
		this.linkPicture.Location = new System.Drawing.Point(228, 135);
		this.linkPicture.Name = ResourceStrings.GetString(-1392404666);
		this.linkPicture.Size = new System.Drawing.Size(109, 36);
		this.linkPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		this.linkPicture.TabIndex = 16;
		this.linkPicture.TabStop = false;
        this.linkPicture.MouseLeave += new System.EventHandler(this.LinkPicture_MouseLeave);
        this.linkPicture.Click += new System.EventHandler(this.LinkPicture_Click);
        this.linkPicture.MouseEnter += new System.EventHandler(this.LinkPicture_MouseEnter);
        // 
        // LogoPicture
        // 
        this.LogoPicture.Image = (Image)ImageResources.GetBitmap10();
        this.LogoPicture.Location = new Point(105, 10);
        this.LogoPicture.Name = ResourceStrings.GetString(-1392408135);
        this.LogoPicture.Size = new Size(136, 49);
        this.LogoPicture.SizeMode = PictureBoxSizeMode.StretchImage;
        this.LogoPicture.TabIndex = 15;
        this.LogoPicture.TabStop = false;
        // 
        // step2Picture
        // 
        this.step2Picture.Image = (Image)ImageResources.GetBitmap14();
        this.step2Picture.Location = new Point(15, 216);
        this.step2Picture.Name = ResourceStrings.GetString(-1392398311);
        this.step2Picture.Size = new Size(33, 23);
        this.step2Picture.SizeMode = PictureBoxSizeMode.StretchImage;
        this.step2Picture.TabIndex = 19;
        this.step2Picture.TabStop = false;
        // 
        // step1Label
        // 
        this.step1Label.AutoSize = true;
        this.step1Label.Font = new Font(ResourceStrings.GetString(-1392408563), 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        this.step1Label.Location = new Point(54, 186);
        this.step1Label.Name = ResourceStrings.GetString(-1392408289);
        this.step1Label.Size = new Size(219, 18);
        this.step1Label.TabIndex = 20;
        this.step1Label.Text = ResourceStrings.GetString(-1392398225);
        // 
        // step2Label
        // 
        this.step2Label.AutoSize = true;
        this.step2Label.Font = new Font(ResourceStrings.GetString(-1392408563), 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        this.step2Label.Location = new Point(54, 218);
        this.step2Label.Name = ResourceStrings.GetString(-1392409050);
        this.step2Label.Size = new Size(281, 18);
        this.step2Label.TabIndex = 21;
        this.step2Label.Text = ResourceStrings.GetString(-1392398252);
		// 
		// SplashForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.BackColor = System.Drawing.Color.White;
		this.ClientSize = new System.Drawing.Size(347, 307);
		this.ControlBox = false;
		this.Controls.Add(this.step2Label);
		this.Controls.Add(this.step1Label);
		this.Controls.Add(this.step2Picture);
		this.Controls.Add(this.step1Picture);
		this.Controls.Add(this.progressBar);
		this.Controls.Add(this.linkPicture);
		this.Controls.Add(this.LogoPicture);
		this.Controls.Add(this.statusLabel);
		this.Controls.Add(this.subtitleLabel);
		this.Controls.Add(this.titleLabel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
		this.Name = ResourceStrings.GetString(-1392398194);
		this.Text = string.Empty;
		((System.ComponentModel.ISupportInitialize)step1Picture).EndInit();
		((System.ComponentModel.ISupportInitialize)linkPicture).EndInit();
		((System.ComponentModel.ISupportInitialize)LogoPicture).EndInit();
		((System.ComponentModel.ISupportInitialize)step2Picture).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
	{
		base.ScaleControl(factor, specified);
		ControlScaling.CacheControlSize(this, factor);
	}
	public override void SetWindowState(BaseForm.WindowMode mode, bool lockSize)
	{
		// Restores the designed 347 by 307 client size scaled for the current factor, then centres
		// the window on the active screen before the base class applies the mode.
		this.ClientSize = ControlScaling.ScaleSize(this, new System.Drawing.Size(347, 307));
		System.Windows.Forms.Screen screen = NativeMethods.GetActiveScreen();
		this.Left = screen.Bounds.Left + screen.Bounds.Width/2 - this.Width/2;
		this.Top  = screen.Bounds.Top + screen.Bounds.Height/2 - this.Height/2;

		base.SetWindowState(mode, lockSize);
    }
	private void LinkPicture_MouseEnter(object sender, System.EventArgs e)
	{
		this.linkPicture.Image = ImageResources.GetBitmap04();
	}
	private void LinkPicture_MouseLeave(object sender, System.EventArgs e)
	{
		this.linkPicture.Image = ImageResources.GetBitmap03();
	}
	private void LinkPicture_Click(object sender, System.EventArgs e)
	{
		Close();
		try
		{
			System.Diagnostics.Process.Start(ResourceStrings.GetString(-1392397989) + ErrorLog.GetQueryString());
		}
		catch (System.Exception ex)
		{
			// A Win32Exception from starting the target is dropped without logging; any other
			// exception is logged.
			if (!(ex is System.ComponentModel.Win32Exception))
				ErrorLog.Log(ex);
		}
	}
}
