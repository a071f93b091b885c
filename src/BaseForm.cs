using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static NativeMethods;

internal partial class BaseForm : System.Windows.Forms.Form
{
    private const int SW_SHOWNOACTIVATE = 4;
    private const int WM_SIZING = 0x0214;
    private const int WM_MOVING = 0x0216;

    internal bool hasMdiParent;
    private IContainer components;

    public BaseForm()
    {
        InitializeComponent();
    }

    #region Overrides

    /// <summary>
    /// Shows the window without activating it and applies the given mode.
    /// </summary>
    public virtual void SetWindowState(WindowMode mode, bool lockSize)
    {
        ShowWindow(this.Handle, SW_SHOWNOACTIVATE);

        switch (mode)
        {
            case WindowMode.TopMost:
                WindowHelper.SetTopMost(this);
                break;
            case WindowMode.NotTopMost:
                WindowHelper.ClearTopMost(this);
                break;
        }

        if (lockSize)
            LockSize();
    }

    public virtual void LockSize()
    {
        this.MinimumSize = Size;
        this.MaximumSize = Size;
    }

    public virtual void ShowAsMdiChild()
    {
        this.hasMdiParent = true;
        MdiParent = AppEnvironment.MainForm();
        ShowInTaskbar = false;
        base.Show();
    }

    protected override void WndProc(ref Message m)
    {
        switch (m.Msg)
        {
            case WM_SIZING:
            case WM_MOVING:
                WindowPosition winPos = (WindowPosition)
                    Marshal.PtrToStructure(m.LParam, typeof(WindowPosition));

                SetWindowPos(this.Handle.ToInt32(),
                    0, winPos.horizontal, winPos.vertical,
                    winPos.width - winPos.horizontal, winPos.height - winPos.vertical, 0);
                break;
            default:
                break;
        }

        base.WndProc(ref m);
    }

    public void ForwardMessage(ref Message m)
    {
        WndProc(ref m);
    }

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;
            // WS_EX_NOACTIVATE | WS_EX_TOOLWINDOW | WS_EX_TOPMOST
            cp.ExStyle |= 0x08000088;
            return cp;
        }
    }

    public virtual void Window_KeyEvent(KeyInput source, Keys changedKey, bool keyDown, ref Message m, InputContext context)
    { }

    #endregion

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
        this.SuspendLayout();
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(347, 322);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "Form";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = ResourceStrings.GetString(-1392408520);
        this.Paint += delegate (object sender, PaintEventArgs e)
        {
            if (this.DesignMode)
                return;
            if (this.Text != "")
                return;

            if (!this.ControlBox && this.FormBorderStyle == FormBorderStyle.Sizable)
                e.Graphics.DrawRectangle(Pens.Black, new Rectangle(this.ClientRectangle.Location, new Size(this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1)));
        };
        this.ResumeLayout(false);
    }
}
