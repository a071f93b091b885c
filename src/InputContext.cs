using System.Windows.Forms;

// The keyboard state at one key event.
internal sealed class InputContext
{
    private readonly byte[] keyState = new byte[256];

    public InputContext()
    {
        NativeMethods.GetKeyboardState(keyState);
    }

    public byte[] GetKeyState()
    {
        return keyState;
    }

    public static bool IsShiftPressed()
    {
        return (NativeMethods.GetKeyState((int)Keys.ShiftKey) & 0x8000) != 0;
    }

    // Upper case: Shift held or Caps Lock on (not both).
    public static bool IsUpperCase()
    {
        return IsShiftPressed() != ((NativeMethods.GetKeyState((int)Keys.Capital) & 1) != 0);
    }
}
