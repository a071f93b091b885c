// Stands in for Microsoft.VisualBasic.Strings (Microsoft.VisualBasic.dll): Debian's Mono has no such runtime and
// NuGet's package lacks these members. Chr(i) is the character of byte i in the ANSI code page 1252 (Mono reads
// it through I18N.West), AscW the UTF-16 code of a character.
namespace Microsoft.VisualBasic
{
    public static class Strings
    {
        public static char Chr(int charCode)
        {
            return System.Text.Encoding.GetEncoding(1252).GetChars(new byte[] { (byte)charCode })[0];
        }

        public static int AscW(char c)
        {
            return c;
        }

        public static int AscW(string s)
        {
            return s[0];
        }
    }
}
