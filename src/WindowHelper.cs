using System.Windows.Forms;

/// <summary>
/// Puts a form above all other windows, or back among them.
/// </summary>
internal static class WindowHelper
{
    private const int HWND_TOPMOST = -1;
    private const int HWND_NOTOPMOST = -2;
    private const int SWP_NOSIZE = 0x0001;
    private const int SWP_NOMOVE = 0x0002;
    private const int SWP_NOACTIVATE = 0x0010;

    public static void SetTopMost(Form form)
    {
        NativeMethods.SetWindowPos(form.Handle.ToInt32(), HWND_TOPMOST, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_NOACTIVATE);
    }

    public static void ClearTopMost(Form form)
    {
        NativeMethods.SetWindowPos(form.Handle.ToInt32(), HWND_NOTOPMOST, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_NOACTIVATE);
    }

    public static void MakeTopMost(Form form)
    {
        SetTopMost(form);
        form.Activate();
        form.BringToFront();
    }
}
