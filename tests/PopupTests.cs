using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The keyboard hook, the popups and the insert modes, driven through the keyboard stand-in (TYPEACCENTS_KEYBOARD)
// and read back from the foreground application's text (TYPEACCENTS_TYPED).
public class PopupTests : IDisposable
{
    private static readonly string keyboard = Path.GetTempFileName();
    private static readonly string typed = Path.GetTempFileName();
    private static readonly string[] Values = { "ModuleList", "ExclusionCharIdArray", "Processes" };
    private static Form ui;
    private readonly string[] saved;

    public PopupTests()
    {
        if (ui == null)
        {
            Environment.SetEnvironmentVariable("TYPEACCENTS_KEYBOARD", keyboard);
            Environment.SetEnvironmentVariable("TYPEACCENTS_TYPED", typed);
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() => { ui = AppEnvironment.MainForm(); AppEnvironment.InstallHook(); ready.Set(); Application.Run(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
        }
        File.Delete(typed);   // the application's text starts empty at its next key
        saved = Values.Select(v => RegistryHelper.ReadStringValue(string.Empty, v, null)).ToArray();
        foreach (string value in Values) RegistryHelper.DeleteValue(string.Empty, value);
        ViewSettings.SaveKeyGroups(null);   // the shipped modules, every key group
        DataCache.Reload();
    }

    public void Dispose()
    {
        Ui(() => { foreach (Form form in Application.OpenForms.OfType<BaseForm>().ToList()) form.Close(); return 0; });
        ViewSettings.SaveKeyGroups(null);
        for (int i = 0; i < Values.Length; i++)
            if (saved[i] == null) RegistryHelper.DeleteValue(string.Empty, Values[i]);
            else RegistryHelper.WriteStringValue(string.Empty, Values[i], saved[i]);
        DataCache.Reload();
    }

    private static T Ui<T>(Func<T> action) { return (T)ui.Invoke(action); }

    private static void Keys(params string[] lines) { File.AppendAllText(keyboard, string.Join("\n", lines) + "\n"); }

    // Holds the key long enough for the typematic repeat.
    private static void Hold(string key) { Keys("down " + key); Thread.Sleep(800); }

    private static string Text(string expected)
    {
        string text = string.Empty;
        for (int i = 0; i < 100 && text != expected; i++, Thread.Sleep(50))
            text = File.Exists(typed) ? File.ReadAllText(typed) : string.Empty;
        return text;
    }

    private static string Variant(char key, int index, bool upper = false)
    {
        CodeRange range = DataCache.GetGlyphMap()[key][index];
        return ((char)(upper ? range.RangeEnd() : range.RangeStart())).ToString();
    }

    private static DiacriticsWindow Popup() { return Ui(() => Application.OpenForms.OfType<DiacriticsWindow>().SingleOrDefault()); }

    [Fact]
    public void ShortTapsPassThrough()
    {
        Keys("down H", "up H", "down I", "up I");
        Assert.Equal("hi", Text("hi"));
        Assert.Null(Popup());
    }

    [Fact]
    public void HeldKeyOpensPopupAndNumberKeyPicks()
    {
        Hold("A");
        Assert.NotNull(Popup());
        Assert.True(Ui(() =>   // the variants show in their order, one after the other
        {
            ListView list = Popup().EntryList;
            return Enumerable.Range(1, list.Items.Count - 1).All(i => list.Items[i].Index == i && (list.Items[i].Bounds.Y > list.Items[i - 1].Bounds.Y
                || list.Items[i].Bounds.Y == list.Items[i - 1].Bounds.Y && list.Items[i].Bounds.X > list.Items[i - 1].Bounds.X));
        }));
        Keys("down 2", "up 2", "up A");   // the number goes to the popup, not to the application
        Assert.Equal(Variant('a', 1), Text(Variant('a', 1)));
        Assert.Null(Popup());
    }

    [Fact]
    public void InjectedKeysAreNotTakenForHeldKeys()
    {
        NativeMethods.INPUT down = new NativeMethods.INPUT { type = 1 };
        down.u.ki.wVk = (ushort)System.Windows.Forms.Keys.A;
        NativeMethods.INPUT up = down;
        up.u.ki.dwFlags = 2;
        NativeMethods.SendInput(3, new[] { down, down, up }, Marshal.SizeOf(typeof(NativeMethods.INPUT)));
        Assert.Equal("aa", Text("aa"));
        Assert.Null(Popup());
    }

    [Fact]
    public void ArrowsAndEnterPick()
    {
        Hold("A");
        Keys("up A", "down 0x28", "up 0x28");    // releasing the held key steps to the second variant, Down moves on
        Thread.Sleep(200);
        int index = Ui(() => Popup().EntryList.GetSelectedIndexOr(-1));
        Assert.True(index > 1);
        Keys("down 0x0D", "up 0x0D");
        Assert.Equal(Variant('a', index), Text(Variant('a', index)));
    }

    [Fact]
    public void HoldingTheKeyAgainPicks()
    {
        Hold("A");
        Keys("up A", "down A", "up A");           // a tap steps on to the third
        Hold("A");
        Keys("up A");
        Assert.Equal(Variant('a', 2), Text(Variant('a', 2)));
    }

    [Fact]
    public void PunctuationShortcutFindsTheVariantByCaption()
    {
        Hold("E");
        Keys("down 0xDE", "up 0xDE", "up E");     // ' : acute
        Assert.Equal("\u00E9", Text("\u00E9"));
    }

    [Fact]
    public void PasteButtonInsertsTheSelectedVariant()
    {
        Hold("A");
        Keys("up A");
        Thread.Sleep(200);
        Ui(() =>
        {
            DiacriticsWindow popup = Application.OpenForms.OfType<DiacriticsWindow>().Single();
            popup.EntryList.SelectedItems.Clear();
            popup.EntryList.Items[3].Selected = true;
            popup.PasteButton.PerformClick();
            return 0;
        });
        Assert.Equal(Variant('a', 3), Text(Variant('a', 3)));
    }

    [Fact]
    public void ShiftSwitchesTheCase()
    {
        Hold("A");
        Keys("up A", "down 0x10", "up 0x10");
        Thread.Sleep(200);
        Assert.True(Ui(() => Popup().UpperCaseCheck.Checked && Popup().EntryList.GetAlternateImages()));
        Keys("down 2", "up 2");
        Assert.Equal(Variant('a', 1, true), Text(Variant('a', 1, true)));
    }

    [Fact]
    public void ShiftHeldWhenTheKeyIsHeldGivesUpperCase()
    {
        Keys("down 0x10");
        Hold("A");
        Keys("up A", "up 0x10", "down 2", "up 2");
        Assert.Equal(Variant('a', 1, true), Text(Variant('a', 1, true)));
    }

    [Fact]
    public void AllCharactersEntryOpensTheWindowOfAllCharactersToPickFrom()
    {
        Hold("E");
        Keys("up E", "down 0x25", "up 0x25");   // Left to the first column, then Down and Right to the last entry
        for (int i = 0; i < 10; i++) Keys("down 0x28", "up 0x28");
        for (int i = 0; i < 3; i++) Keys("down 0x27", "up 0x27");
        Thread.Sleep(300);
        Assert.Same(CodeRange.Default(), Ui(() => Popup().EntryList.SelectedItems[0].Tag));
        Keys("down 0x0D", "up 0x0D");
        Thread.Sleep(300);
        Assert.Equal('\0', Ui(() => Popup().Character));   // the window of all characters: the keys go to it
        Keys("down 0x28", "up 0x28");
        Thread.Sleep(200);
        CodeRange picked = Ui(() => (CodeRange)Popup().EntryList.SelectedItems[0].Tag);
        Keys("down 0x0D", "up 0x0D");
        Assert.Equal(((char)picked.RangeStart()).ToString(), Text(((char)picked.RangeStart()).ToString()));
        Assert.Null(Popup());
    }

    [Fact]
    public void WindowOfAllCharactersOpensInTheUnfilteredListStyle()
    {
        ViewSettings.SetListStyle(ViewSettings.ListStyle.Tiles);
        ViewSettings.SetUnfilteredListStyle(ViewSettings.ListStyle.List);
        try
        {
            Hold("A");
            Keys("up A");
            Thread.Sleep(200);
            Assert.False(Ui(() => Popup().EntryList.GetFullWidth()));
            Ui(() =>
            {
                PageListView list = Popup().EntryList;
                list.SelectedItems.Clear();
                list.Items[list.Items.Count - 1].Selected = true;
                Popup().PasteButton.PerformClick();
                return 0;
            });
            Assert.True(Ui(() => Popup().EntryList.GetFullWidth()));
            Assert.Equal(ViewSettings.ListStyle.Tiles, ViewSettings.GetListStyle());   // the popup keeps its own style
        }
        finally
        {
            ViewSettings.SetListStyle(ViewSettings.ListStyle.List);
        }
    }

    [Fact]
    public void AdditionalCharactersFollowTheKeysOwnVariants()
    {
        ViewSettings.SetAdditionalCharactersText("\u0175<[char:8364]>");
        try
        {
            Hold("A");
            int own = DataCache.GetGlyphMap()['a'].Length;
            Assert.Equal(new[] { 0x20AC, 0x175, -1 }, Ui(() => Popup().EntryList.Items.Cast<ListViewItem>().Skip(own).Select(i => ((CodeRange)i.Tag).RangeStart()).ToArray()));
            Keys("down " + (own + 1), "up " + (own + 1), "up A");   // its number picks the first
            Assert.Equal("\u20AC", Text("\u20AC"));
        }
        finally
        {
            ViewSettings.SetAdditionalCharactersText(string.Empty);
        }
        Hold("Q");   // a key with no variants still opens no popup
        Keys("up Q");
        Assert.Null(Popup());
    }

    [Fact]
    public void HintLineShowsWhenItsSettingIsOnAndOnTheLeftWithTheOther()
    {
        try
        {
            foreach (bool[] setting in new[] { new[] { false, true }, new[] { true, false }, new[] { true, true } })
            {
                ViewSettings.SetShowHints(setting[0]);
                ViewSettings.SetAlignHintsLeft(setting[1]);
                Hold("A");
                Assert.Equal(setting[0], Ui(() => Popup().HintLabel.Visible));
                if (setting[0])
                    Assert.Equal(setting[1] ? System.Drawing.ContentAlignment.MiddleLeft : System.Drawing.ContentAlignment.MiddleCenter, Ui(() => Popup().HintLabel.TextAlign));
                Keys("up A", "down 0x1B", "up 0x1B");
                Thread.Sleep(200);
            }
        }
        finally
        {
            ViewSettings.SetShowHints(true);
            ViewSettings.SetAlignHintsLeft(true);
        }
    }

    [Fact]
    public void HeldKeyWithoutVariantsBeepsOncePerHoldWhenBeepIsOn()
    {
        ViewSettings.SetBeep(true);   // (OptionsTests switches it)
        try
        {
            Assert.Equal(1, Bells(() => { Hold("Q"); Thread.Sleep(400); Keys("up Q"); }));
            ViewSettings.SetBeep(false);
            Assert.Equal(0, Bells(() => { Hold("Q"); Keys("up Q"); }));
        }
        finally
        {
            ViewSettings.SetBeep(true);
        }
    }

    [Fact]
    public void BeepIsMutedWhileAFullScreenProgramHasTheFocus()
    {
        System.Drawing.Rectangle screen = Screen.PrimaryScreen.Bounds;
        Environment.SetEnvironmentVariable("TYPEACCENTS_FOREGROUND", string.Format(@"C:\Games\game.exe|Game|{0},{1},{2},{3}", screen.X, screen.Y, screen.Width, screen.Height));
        ViewSettings.SetBeep(true);
        ViewSettings.SetMute(true);
        try
        {
            Assert.Equal(0, Bells(() => { Hold("Q"); Keys("up Q"); }));
            ViewSettings.SetMute(false);
            Assert.Equal(1, Bells(() => { Hold("Q"); Keys("up Q"); }));
        }
        finally
        {
            ViewSettings.SetMute(true);
            Environment.SetEnvironmentVariable("TYPEACCENTS_FOREGROUND", null);
        }
    }

    [DllImport("libc")] private static extern int creat(string path, int mode);
    [DllImport("libc")] private static extern int dup(int fd);
    [DllImport("libc")] private static extern int dup2(int fd, int fd2);
    [DllImport("libc")] private static extern int close(int fd);

    // The BEL characters written to the program's standard error while the action runs.
    private static int Bells(Action action)
    {
        string file = Path.GetTempFileName();
        int saved = dup(2), captured = creat(file, 0x180);
        dup2(captured, 2);
        try
        {
            action();
            Thread.Sleep(300);
        }
        finally
        {
            dup2(saved, 2);
            close(captured);
            close(saved);
        }
        int bells = File.ReadAllBytes(file).Count(b => b == 7);
        File.Delete(file);
        return bells;
    }

    [Fact]
    public void EscapeClosesWithoutInserting()
    {
        Hold("A");
        Keys("up A", "down 0x1B", "up 0x1B", "down B", "up B");
        Assert.Equal("ab", Text("ab"));
        Assert.Null(Popup());
    }

    [Fact]
    public void KeyWithOneVariantInsertsItOnRelease()
    {
        char key = DataCache.GetGlyphMap().First(p => p.Value.Length == 1 && p.Key >= 'a' && p.Key <= 'z').Key;
        Hold(char.ToUpper(key).ToString());
        Assert.True(Ui(() => Application.OpenForms.OfType<KeyPromptForm>().Any()));
        Keys("up " + char.ToUpper(key));
        Assert.Equal(Variant(key, 0), Text(Variant(key, 0)));
    }

    [Theory]
    [InlineData(1)]   // Right: typed as Unicode
    [InlineData(2)]   // Paste: Ctrl+V
    [InlineData(3)]   // ShiftInsert: Shift+Insert
    public void EachInsertModeChosenUnderThePopupInsertsAndKeepsTheClipboard(int kind)
    {
        ProcessRecord.RecordKind mode = (ProcessRecord.RecordKind)kind;
        SetClipboard("keep");
        Hold("A");
        Keys("up A");
        Thread.Sleep(200);
        Ui(() =>
        {
            ProcessPopup strip = Application.OpenForms.OfType<ProcessPopup>().Single();
            ((ComboBox)typeof(ProcessPopup).GetField("modeComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(strip)).SelectedIndex = (int)mode - 1;
            return 0;
        });
        Assert.Equal(mode, Classifier.GetInsertMode("notepad.exe"));
        Keys("down 2", "up 2");
        Assert.Equal(Variant('a', 1), Text(Variant('a', 1)));
        string clip = null;
        for (int i = 0; i < 40 && clip != "keep"; i++, Thread.Sleep(50))
            clip = Ui(() => GetClipboard());
        Assert.Equal("keep", clip);
    }

    private static void SetClipboard(string text)
    {
        byte[] bytes = Encoding.Unicode.GetBytes(text + "\0");
        IntPtr handle = ClipboardInterop.GlobalAlloc(2, new UIntPtr((uint)bytes.Length));
        Marshal.Copy(bytes, 0, ClipboardInterop.GlobalLock(handle), bytes.Length);
        ClipboardInterop.GlobalUnlock(handle);
        ClipboardInterop.OpenClipboard(IntPtr.Zero);
        ClipboardInterop.EmptyClipboard();
        ClipboardInterop.SetClipboardData(13, handle);
        ClipboardInterop.CloseClipboard();
    }

    private static string GetClipboard()
    {
        ClipboardInterop.OpenClipboard(IntPtr.Zero);
        IntPtr handle = ClipboardInterop.GetClipboardData(13);
        string text = handle == IntPtr.Zero ? null : Marshal.PtrToStringUni(ClipboardInterop.GlobalLock(handle));
        if (handle != IntPtr.Zero) ClipboardInterop.GlobalUnlock(handle);
        ClipboardInterop.CloseClipboard();
        return text;
    }
}
