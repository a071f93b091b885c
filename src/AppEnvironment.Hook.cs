using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

// The low-level keyboard hook: a held key opens the popup, an open popup takes the keys.
internal sealed partial class AppEnvironment
{
    private const int WM_SYSKEYDOWN = 0x0104;

    private static NativeMethods.LowLevelKeyboardProc hookProc;   // kept alive while the hook is installed
    private static IntPtr hookHandle = IntPtr.Zero;
    private static BaseForm hookWindow;                          // the open popup the keys go to
    private static readonly HashSet<Keys> keysDown = new HashSet<Keys>();
    private static readonly HashSet<Keys> keysTaken = new HashSet<Keys>(); // pressed while a popup was open
    private static readonly HashSet<Keys> keysBeeped = new HashSet<Keys>(); // held with no variants: beeped once

    public static void InstallHook()
    {
        if (hookHandle != IntPtr.Zero)
            return;
        MainForm();
        hookProc = HookCallback;
        hookHandle = NativeMethods.SetWindowsHookEx(NativeMethods.WH_KEYBOARD_LL, hookProc, NativeMethods.GetModuleHandle(null), 0);
    }

    public static void RemoveHook()
    {
        if (hookHandle == IntPtr.Zero)
            return;
        NativeMethods.UnhookWindowsHookEx(hookHandle);
        hookHandle = IntPtr.Zero;
    }

    // Shows a popup and sends the keys to it until it closes.
    internal static void ShowHookWindow(BaseForm window)
    {
        hookWindow = window;
        IntroForm intro = GetIntroForm();
        if (intro != null)
        {
            // the tutorial ends its steps and makes room for the popup until it closes
            intro.InvokeHideIcons();
            window.FormClosed += delegate { intro.InvokeShowIcons(); };
        }
        window.SetWindowState(BaseForm.WindowMode.TopMost, true);
    }

    // Called on the stand-in's thread (on Windows on the UI thread): the UI thread decides.
    private static IntPtr HookCallback(int nCode, IntPtr wParam, IntPtr lParam)
    {
        if (nCode >= 0)
        {
            NativeMethods.KBDLLHOOKSTRUCT data = (NativeMethods.KBDLLHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(NativeMethods.KBDLLHOOKSTRUCT));
            if ((data.flags & NativeMethods.LLKHF_INJECTED) == 0)
            {
                int message = wParam.ToInt32();
                Func<bool> handle = () => HandleKey((Keys)data.vkCode, message == NativeMethods.WM_KEYDOWN || message == WM_SYSKEYDOWN, message);
                Form main = MainForm();
                bool swallow;
                try
                {
                    swallow = main.InvokeRequired ? (bool)main.Invoke(handle) : handle();
                }
                catch (Exception ex)
                {
                    ErrorLog.Log(ex);
                    swallow = false;
                }
                if (swallow)
                    return (IntPtr)1;
            }
        }
        return NativeMethods.CallNextHookEx(hookHandle, nCode, wParam, lParam);
    }

    // true: the key is swallowed (it went to a popup or opened one).
    private static bool HandleKey(Keys key, bool keyDown, int message)
    {
        bool repeat = keyDown && keysDown.Contains(key);
        if (keyDown)
            keysDown.Add(key);
        else
        {
            keysDown.Remove(key);
            keysBeeped.Remove(key);
        }

        if (hookWindow != null && (hookWindow.IsDisposed || !hookWindow.Visible))
            hookWindow = null;

        Message m = Message.Create(IntPtr.Zero, message, (IntPtr)(int)key, IntPtr.Zero);
        if (hookWindow != null)
        {
            if (keyDown)
                keysTaken.Add(key);
            else
                keysTaken.Remove(key);
            hookWindow.Window_KeyEvent(repeat ? KeyInput.Hook : keyDown ? KeyInput.Down : KeyInput.Up, key, keyDown, ref m, new InputContext());
            return true;
        }

        // a key pressed while a popup was open: its repeats are not the user's new hold
        if (keysTaken.Contains(key))
        {
            if (!keyDown)
                keysTaken.Remove(key);
            return keyDown;
        }

        if (!repeat)
            return false;

        InputContext context = new InputContext();
        char c = char.ToLower(KeyUtils.ToChar(key, context.GetKeyState()));
        CodeRange[] variants;
        if (!DataCache.GetGlyphMap().TryGetValue(c, out variants) || variants.Length == 0)
        {
            // Options: "Beep when a key has no accented variants", muted while a full-screen program has the focus
            if (!char.IsControl(c) && keysBeeped.Add(key) && ViewSettings.GetBeep() && !(ViewSettings.GetMute() && NativeMethods.IsForegroundFullScreen()))
                NativeMethods.MessageBeep(0);
            return false;
        }
        variants = variants.Concat(ViewSettings.GetAdditionalCharacters().Select(AdditionalEntry)).ToArray();

        bool swapCase = InputContext.IsUpperCase();
        BaseForm window;
        if (variants.Length == 1)
            window = new KeyPromptForm(c, variants[0], swapCase);
        else
            window = new DiacriticsWindow(key, c, variants, swapCase);
        keysTaken.Add(key);
        ShowHookWindow(window);
        window.Window_KeyEvent(KeyInput.Hook, key, true, ref m, context);
        return true;
    }

    // A character of Options' "Additional characters" as a popup entry (Shift gives its upper case).
    private static CodeRange AdditionalEntry(char c)
    {
        CodeRange range = new CodeRange();
        range.SetRangeStart(c);
        range.SetRangeEnd(char.ToUpper(c) == c ? 0 : char.ToUpper(c));
        range.SetCaption(c.ToString());
        return range;
    }
}
