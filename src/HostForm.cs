using System.Windows.Forms;

// A TypeAccents window that takes the keys from the hook and closes on one of them (KeyPromptForm, SplashForm).
internal class HostForm : BaseForm
{
    public enum CloseMode2 { None, Paste }

    public CodeRange CloseTarget { get; set; }
    public bool CloseSwapCase { get; set; }
    public CloseMode2 CloseMode { get; set; }

    public virtual char GetKeyChar()
    {
        return '\0';
    }

    public virtual void ProcessKey(KeyUtils.KeyInput input, Keys key, bool handled, ref Message message, InputContext context)
    { }

    public override void Window_KeyEvent(KeyInput source, Keys changedKey, bool keyDown, ref Message m, InputContext context)
    {
        base.Window_KeyEvent(source, changedKey, keyDown, ref m, context);
        ProcessKey(keyDown ? KeyInput.Down : KeyInput.Up, changedKey, false, ref m, context);
    }
}
