/*
 * Shows a small progress dialog that runs StartupLoader.Load on a background thread once the form
 * loads. On success it closes the form and exits the application; on failure it switches to an
 * error view. The error view offers a retry, which restores the progress view and starts a new
 * worker thread, or a cancel, which exits. Both exit paths first call AppEnvironment.RemoveHook
 * when the form was built with runCleanup set.
 */
using System;
using System.Windows.Forms;

internal sealed class LoadingForm : Form
{
    private bool runCleanup;
    private bool loadData;

    public LoadingForm(bool runCleanup, bool loadData)
    {
        InitializeComponent();

        FormBorderStyle = FormBorderStyle.FixedDialog;

        this.runCleanup = runCleanup;
        this.loadData = loadData;
        // Work starts on Load rather than in the constructor, so the window handle exists by the
        // time the worker calls Invoke.
        Load += delegate { StartWork(); };
    }

    private void StartWork()
    {
        new System.Threading.Thread(RunWork).Start();
    }

    private void btnAcceptErr_Click(object sender, EventArgs e)
    {
        lblStatus.Text = ResourceStrings.GetString(-1392410406);
        lblError.Visible = false;
        btnCancelErr.Visible = false;
        btnAcceptErr.Visible = false;
        pbProgress.Visible = true;
        StartWork();
    }

    private void btnCancelErr_Click(object sender, EventArgs e)
    {
        Close();
        if (runCleanup) AppEnvironment.RemoveHook();
        Application.Exit();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        panel1 = new System.Windows.Forms.Panel();
        lblStatus = new System.Windows.Forms.Label();
        label1 = new System.Windows.Forms.Label();
        pbProgress = new System.Windows.Forms.ProgressBar();
        lblError = new System.Windows.Forms.Label();
        btnAcceptErr = new System.Windows.Forms.Button();
        btnCancelErr = new System.Windows.Forms.Button();
        panel1.SuspendLayout();
        SuspendLayout();
        // 
        // panel1
        // 
        panel1.BackColor = System.Drawing.Color.White;
        panel1.Controls.Add(lblStatus);
        panel1.Controls.Add(label1);
        panel1.Dock = System.Windows.Forms.DockStyle.Top;
        panel1.Location = new System.Drawing.Point(0, 0);
        panel1.Name = ResourceStrings.GetString(-1392406589);
        panel1.Size = new System.Drawing.Size(304, 61);
        panel1.TabIndex = 1;
        // 
        // lblStatus
        // 
        lblStatus.AutoSize = true;
        lblStatus.Font = new System.Drawing.Font(ResourceStrings.GetString(-1392410323), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
        lblStatus.Location = new System.Drawing.Point(12, 34);
        lblStatus.Name = ResourceStrings.GetString(-1392410358);
        lblStatus.Size = new System.Drawing.Size(70, 13);
        lblStatus.TabIndex = 2;
        lblStatus.Text = ResourceStrings.GetString(-1392410406);
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Font = new System.Drawing.Font(ResourceStrings.GetString(-1392410323), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
        label1.Location = new System.Drawing.Point(12, 9);
        label1.Name = ResourceStrings.GetString(-1392410343);
        label1.Size = new System.Drawing.Size(214, 13);
        label1.TabIndex = 1;
        label1.Text = ResourceStrings.GetString(-1392410264);
        // 
        // pbProgress
        // 
        pbProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        pbProgress.Location = new System.Drawing.Point(15, 90);
        pbProgress.MarqueeAnimationSpeed = 30;
        pbProgress.Name = ResourceStrings.GetString(-1392410282);
        pbProgress.Size = new System.Drawing.Size(277, 23);
        pbProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
        pbProgress.TabIndex = 2;
        // 
        // lblError
        // 
        lblError.Location = new System.Drawing.Point(12, 75);
        lblError.Name = ResourceStrings.GetString(-1392410197);
        lblError.Size = new System.Drawing.Size(280, 18);
        lblError.TabIndex = 3;
        lblError.Text = ResourceStrings.GetString(-1392410188);
        lblError.Visible = false;
        // 
        // btnAcceptErr
        // 
        btnAcceptErr.Location = new System.Drawing.Point(136, 105);
        btnAcceptErr.Name = ResourceStrings.GetString(-1392410124);
        btnAcceptErr.Size = new System.Drawing.Size(75, 23);
        btnAcceptErr.TabIndex = 4;
        btnAcceptErr.Text = ResourceStrings.GetString(-1392410166);
        btnAcceptErr.UseVisualStyleBackColor = true;
        btnAcceptErr.Visible = false;
        btnAcceptErr.Click += btnAcceptErr_Click;
        // 
        // btnCancelErr
        // 
        btnCancelErr.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        btnCancelErr.Location = new System.Drawing.Point(217, 105);
        btnCancelErr.Name = ResourceStrings.GetString(-1392410150);
        btnCancelErr.Size = new System.Drawing.Size(75, 23);
        btnCancelErr.TabIndex = 5;
        btnCancelErr.Text = ResourceStrings.GetString(-1392410070);
        btnCancelErr.UseVisualStyleBackColor = true;
        btnCancelErr.Visible = false;
        btnCancelErr.Click += btnCancelErr_Click;
        // 
        // LoadingForm
        // 
        this.AcceptButton = btnAcceptErr;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = btnCancelErr;
        this.ClientSize = new System.Drawing.Size(304, 140);
        this.ControlBox = false;
        this.Controls.Add(btnCancelErr);
        this.Controls.Add(btnAcceptErr);
        this.Controls.Add(lblError);
        this.Controls.Add(pbProgress);
        this.Controls.Add(panel1);
        this.Name = ResourceStrings.GetString(-1392410059);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = ResourceStrings.GetString(-1392410102);
        panel1.ResumeLayout(false);
        panel1.PerformLayout();
        this.ResumeLayout(false);
    }
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label lblStatus;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ProgressBar pbProgress;
    private System.Windows.Forms.Label lblError;
    private System.Windows.Forms.Button btnAcceptErr;
    private System.Windows.Forms.Button btnCancelErr;

    /// <summary>
    /// Runs on the worker thread, so the close and every control change are marshalled to the UI
    /// thread with Invoke.
    /// </summary>
    private void RunWork()
    {
        try
        {
            StartupLoader.Load(false, loadData);
            Invoke(new MethodInvoker(CloseAndExit));
        }
        catch (Exception e)
        {
            ErrorLog.Log(e);
            Invoke(new MethodInvoker(() =>
            {
                lblStatus.Text = ResourceStrings.GetString(-1392410009);
                lblError.Visible = true;
                btnCancelErr.Visible = true;
                btnAcceptErr.Visible = true;
                pbProgress.Visible = false;
            }));
        }
    }

    private void CloseAndExit()
    {
        Close();
        if (runCleanup) AppEnvironment.RemoveHook();
        Application.Exit();
    }
}
