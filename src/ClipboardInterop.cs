/*
 * Declares P/Invoke bindings for user32 clipboard calls and kernel32 global-memory calls. Win32
 * requires clipboard reads and writes to happen between OpenClipboard and CloseClipboard. The data
 * is carried in a global handle that is locked to get a pointer, copied with MoveMemory, then
 * unlocked.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// Win32 clipboard and global memory functions.
/// </summary>
internal sealed class ClipboardInterop
{
    #region Win32API

    /// <summary>
    /// With IntPtr.Zero the open clipboard belongs to the current task instead of a window.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "OpenClipboard")]
    public static extern bool OpenClipboard(IntPtr hWndNewOwner);

    [DllImport("user32.dll", EntryPoint = "EmptyClipboard")]
    public static extern bool EmptyClipboard();

    [DllImport("user32.dll", EntryPoint = "GetClipboardData")]
    public static extern IntPtr GetClipboardData(uint format);

    [DllImport("user32.dll", EntryPoint = "SetClipboardData")]
    public static extern IntPtr SetClipboardData(uint format, IntPtr hMem);

    [DllImport("user32.dll", EntryPoint = "CloseClipboard")]
    public static extern bool CloseClipboard();

    /// <summary>
    /// Zero starts the walk, each call returns the format after the one passed, and zero ends it.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "EnumClipboardFormats")]
    public static extern uint EnumClipboardFormats(uint format);

    /// <summary>
    /// Returns the characters copied, or zero for predefined formats, which have no registered
    /// name.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetClipboardFormatName")]
    public static extern int GetClipboardFormatName(uint format, [Out] StringBuilder formatName, int maxCount);

    [DllImport("user32.dll", EntryPoint = "RegisterClipboardFormat", SetLastError = true)]
    public static extern uint RegisterClipboardFormat(string lpszFormat);

    [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory")]
    public static extern void MoveMemory(IntPtr p0, IntPtr p1, int p2);

    [DllImport("Kernel32.dll", EntryPoint = "GlobalAlloc")]
    public static extern IntPtr GlobalAlloc(uint uFlags, UIntPtr dwBytes);

    [DllImport("Kernel32.dll", EntryPoint = "GlobalLock")]
    public static extern IntPtr GlobalLock(IntPtr hMem);

    [DllImport("Kernel32.dll", EntryPoint = "GlobalUnlock")]
    public static extern IntPtr GlobalUnlock(IntPtr hMem);

    [DllImport("Kernel32.dll", EntryPoint = "GlobalFree")]
    public static extern IntPtr GlobalFree(IntPtr hMem);

    /// <summary>
    /// May report more bytes than were requested from GlobalAlloc.
    /// </summary>
    [DllImport("Kernel32.dll", EntryPoint = "GlobalSize")]
    public static extern UIntPtr GlobalSize(IntPtr hMem);

    #endregion
}
