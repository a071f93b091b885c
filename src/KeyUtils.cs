global using KeyInput = KeyUtils.KeyInput;
using System.Text;
using System.Windows.Forms;

internal static partial class KeyUtils
{
    // Hook: a typematic repeat of a key already down (the key is held); Down, Up: a press, a release.
    public enum KeyInput { Hook, Down, Up }

    // The character the key types with the given keyboard state ('\0' for none).
    public static char ToChar(Keys key, byte[] keyState)
    {
        uint vk = (uint)(key & Keys.KeyCode);
        StringBuilder buffer = new StringBuilder(8);
        int count = NativeMethods.ToUnicode(vk, NativeMethods.MapVirtualKey(vk, 0), keyState, buffer, buffer.Capacity, 0);
        return count == 1 ? buffer[0] : '\0';
    }

    // The plain character behind a spacing accent or an accented letter ('´' gives '\'', 'é' gives 'e').
    public static char ToBaseChar(char c)
    {
        switch (c)
        {
            case '\u00B4': return '\'';
            case '\u00A8': return '"';
            case '\u00B8': return ',';
            case '\u02C6': return '^';
            case '\u02DC': return '~';
            case '\u00AF': return '-';
            case '\u02D9': return '.';
        }
        string decomposed = c.ToString().Normalize(NormalizationForm.FormD);
        return decomposed.Length > 0 ? decomposed[0] : c;
    }
}
