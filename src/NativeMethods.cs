using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Win32 functions the program calls, and the helpers built on them.
/// </summary>
internal static class NativeMethods
{
    public const int WH_KEYBOARD_LL = 13;
    public const int WM_KEYDOWN = 0x0100;
    public const int WM_KEYUP = 0x0101;
    public const uint LLKHF_INJECTED = 0x10;
    public const uint INPUT_KEYBOARD = 1;
    public const uint KEYEVENTF_KEYUP = 0x0002;
    public const uint KEYEVENTF_UNICODE = 0x0004;
    private const uint PROCESS_QUERY_LIMITED_INFORMATION = 0x1000;

    [StructLayout(LayoutKind.Sequential)]
    public struct WindowPosition
    {
        public int horizontal, vertical, width, height;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left, top, right, bottom;
    }

    public delegate IntPtr LowLevelKeyboardProc(int nCode, IntPtr wParam, IntPtr lParam);

    [StructLayout(LayoutKind.Sequential)]
    public struct KBDLLHOOKSTRUCT
    {
        public uint vkCode, scanCode, flags, time;
        public IntPtr dwExtraInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MOUSEINPUT
    {
        public int dx, dy;
        public uint mouseData, dwFlags, time;
        public IntPtr dwExtraInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct KEYBDINPUT
    {
        public ushort wVk, wScan;
        public uint dwFlags, time;
        public IntPtr dwExtraInfo;
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct InputUnion
    {
        [FieldOffset(0)] public MOUSEINPUT mi;
        [FieldOffset(0)] public KEYBDINPUT ki;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct INPUT
    {
        public uint type;
        public InputUnion u;
    }

    #region Win32API

    [DllImport("user32.dll")]
    public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

    [DllImport("user32.dll")]
    public static extern bool SetWindowPos(int hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, int flags);

    [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
    public static extern int SetWindowTheme(IntPtr hWnd, string subAppName, string subIdList);

    [DllImport("uxtheme.dll")]
    public static extern bool IsThemeActive();

    [DllImport("shell32.dll")]
    private static extern bool IsUserAnAdmin();

    [DllImport("user32.dll", SetLastError = true)]
    public static extern IntPtr SetWindowsHookEx(int idHook, LowLevelKeyboardProc fn, IntPtr hMod, uint threadId);

    [DllImport("user32.dll", SetLastError = true)]
    public static extern bool UnhookWindowsHookEx(IntPtr hhk);

    [DllImport("user32.dll")]
    public static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

    [DllImport("kernel32.dll")]
    public static extern IntPtr GetModuleHandle(string name);

    [DllImport("user32.dll")]
    public static extern short GetKeyState(int vk);

    [DllImport("user32.dll")]
    public static extern short GetAsyncKeyState(int vk);

    [DllImport("user32.dll")]
    public static extern bool GetKeyboardState(byte[] state);

    [DllImport("user32.dll", SetLastError = true)]
    public static extern uint SendInput(uint n, INPUT[] inputs, int size);

    [DllImport("user32.dll")]
    public static extern IntPtr GetForegroundWindow();

    [DllImport("user32.dll")]
    public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint pid);

    [DllImport("kernel32.dll")]
    public static extern IntPtr OpenProcess(uint access, bool inherit, uint pid);

    [DllImport("kernel32.dll")]
    public static extern bool QueryFullProcessImageName(IntPtr h, int flags, StringBuilder name, ref int size);

    [DllImport("kernel32.dll")]
    public static extern bool CloseHandle(IntPtr h);

    [DllImport("user32.dll")]
    public static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int max);

    [DllImport("user32.dll")]
    public static extern IntPtr GetKeyboardLayout(uint thread);

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    public static extern int ToUnicode(uint vk, uint scan, byte[] state, StringBuilder buf, int size, uint flags);

    [DllImport("user32.dll")]
    public static extern uint MapVirtualKey(uint code, uint mapType);

    [DllImport("user32.dll")]
    public static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

    [DllImport("user32.dll")]
    public static extern bool MessageBeep(uint type);

    #endregion

    /// <summary>
    /// The screen of the foreground window.
    /// </summary>
    public static Screen GetActiveScreen()
    {
        return Screen.FromHandle(GetForegroundWindow());
    }

    /// <summary>
    /// Whether the foreground window covers its whole screen (a full-screen program).
    /// </summary>
    public static bool IsForegroundFullScreen()
    {
        RECT rect;
        if (!GetWindowRect(GetForegroundWindow(), out rect))
            return false;
        System.Drawing.Rectangle bounds = GetActiveScreen().Bounds;
        return rect.left <= bounds.Left && rect.top <= bounds.Top && rect.right >= bounds.Right && rect.bottom >= bounds.Bottom;
    }

    /// <summary>
    /// The screen under the mouse pointer.
    /// </summary>
    public static Screen GetCursorScreen()
    {
        return Screen.FromPoint(Cursor.Position);
    }

    /// <summary>
    /// The language id of the foreground window's keyboard layout (1033 for US English).
    /// </summary>
    public static int GetInputLanguageId()
    {
        uint pid;
        uint thread = GetWindowThreadProcessId(GetForegroundWindow(), out pid);
        return (int)(GetKeyboardLayout(thread).ToInt64() & 0xFFFF);
    }

    public static bool IsProcessElevated()
    {
        return IsUserAnAdmin();
    }

    /// <summary>
    /// Image file name of the foreground process, lower case ("notepad.exe"), or "".
    /// </summary>
    public static string GetForegroundProcessName()
    {
        string path = GetForegroundProcessPath();
        return path.Substring(path.LastIndexOfAny(new[] { '\\', '/' }) + 1).ToLowerInvariant();
    }

    // helper: the full image path of the foreground process ("" when it can't be read)
    public static string GetForegroundProcessPath()
    {
        uint pid;
        GetWindowThreadProcessId(GetForegroundWindow(), out pid);
        IntPtr process = OpenProcess(PROCESS_QUERY_LIMITED_INFORMATION, false, pid);
        if (process == IntPtr.Zero)
            return string.Empty;
        try
        {
            StringBuilder name = new StringBuilder(1024);
            int size = name.Capacity;
            return QueryFullProcessImageName(process, 0, name, ref size) ? name.ToString() : string.Empty;
        }
        finally
        {
            CloseHandle(process);
        }
    }

    /// <summary>
    /// Whether the foreground application is Notepad (the tutorial then suggests "any other program").
    /// </summary>
    public static bool IsForegroundNotepad()
    {
        return GetForegroundProcessName() == "notepad.exe";
    }

    public static string GetForegroundWindowTitle()
    {
        StringBuilder title = new StringBuilder(512);
        GetWindowText(GetForegroundWindow(), title, title.Capacity);
        return title.ToString();
    }
}
