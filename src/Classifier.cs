using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

// Puts a picked character into the foreground application, the way its insert mode says.
internal static class Classifier
{
    private const uint CF_UNICODETEXT = 13;
    private const uint GMEM_MOVEABLE = 0x2;

    public static void PasteEntry(Form form, CodeRange range, bool swapCase)
    {
        char c = (char)(swapCase && range.RangeEnd() != 0 ? range.RangeEnd() : range.RangeStart());
        IntroForm intro = AppEnvironment.GetIntroForm();
        if (intro != null)
            intro.ShowCharacter(range, swapCase);

        // The first press of the held key reached the application: erase it.
        List<NativeMethods.INPUT> inputs = new List<NativeMethods.INPUT>();
        AddKeys(inputs, c, Keys.Back);
        List<DataChunk> saved = null;
        ProcessRecord.RecordKind mode = GetInsertMode(NativeMethods.GetForegroundProcessName());
        if (mode == ProcessRecord.RecordKind.Paste || mode == ProcessRecord.RecordKind.ShiftInsert)
        {
            saved = ReadClipboard();
            WriteClipboard(new DataChunk[] { new DataChunk(CF_UNICODETEXT, string.Empty, Encoding.Unicode.GetBytes(c + "\0")) });
            if (mode == ProcessRecord.RecordKind.Paste)
                AddKeys(inputs, c, Keys.ControlKey, Keys.V);
            else
                AddKeys(inputs, c, Keys.ShiftKey, Keys.Insert);
        }
        else
        {
            AddKeys(inputs, c, Keys.None);
        }
        NativeMethods.SendInput((uint)inputs.Count, inputs.ToArray(), Marshal.SizeOf(typeof(NativeMethods.INPUT)));
        if (saved == null)
            return;

        // Put the user's clipboard back once the application has pasted.
        Timer timer = new Timer { Interval = 500 };
        timer.Tick += delegate
        {
            timer.Dispose();
            WriteClipboard(saved);
        };
        timer.Start();
    }

    // The insert mode of a process: its own (Options > Processes) or else the default one.
    public static ProcessRecord.RecordKind GetInsertMode(string processName)
    {
        ProcessRecord record;
        if (processName != null && DataCache.GetProcesses().TryGetValue(processName, out record) && record.GetKind() != ProcessRecord.RecordKind.Default)
            return record.GetKind();
        return ViewSettings.GetDefaultInsertMode();
    }

    // Presses the keys in order and releases them in reverse; Keys.None stands for the character c (KEYEVENTF_UNICODE).
    private static void AddKeys(List<NativeMethods.INPUT> inputs, char c, params Keys[] keys)
    {
        int middle = inputs.Count;
        foreach (Keys key in keys)
        {
            NativeMethods.INPUT input = new NativeMethods.INPUT();
            input.type = NativeMethods.INPUT_KEYBOARD;
            input.u.ki.wVk = (ushort)key;
            input.u.ki.wScan = key == Keys.None ? c : (ushort)0;
            input.u.ki.dwFlags = key == Keys.None ? NativeMethods.KEYEVENTF_UNICODE : 0;
            inputs.Insert(middle, input);
            input.u.ki.dwFlags |= NativeMethods.KEYEVENTF_KEYUP;
            inputs.Insert(middle + 1, input);
            middle++;
        }
    }

    private static List<DataChunk> ReadClipboard()
    {
        List<DataChunk> chunks = new List<DataChunk>();
        if (!ClipboardInterop.OpenClipboard(IntPtr.Zero))
            return chunks;
        uint format = 0;
        while ((format = ClipboardInterop.EnumClipboardFormats(format)) != 0)
        {
            IntPtr handle = ClipboardInterop.GetClipboardData(format);
            int size = handle == IntPtr.Zero ? 0 : (int)ClipboardInterop.GlobalSize(handle).ToUInt32();
            if (size == 0)
                continue;
            byte[] data = new byte[size];
            Marshal.Copy(ClipboardInterop.GlobalLock(handle), data, 0, size);
            ClipboardInterop.GlobalUnlock(handle);
            StringBuilder name = new StringBuilder(256);
            ClipboardInterop.GetClipboardFormatName(format, name, name.Capacity);
            chunks.Add(new DataChunk(format, name.ToString(), data));
        }
        ClipboardInterop.CloseClipboard();
        return chunks;
    }

    private static void WriteClipboard(IEnumerable<DataChunk> chunks)
    {
        if (!ClipboardInterop.OpenClipboard(IntPtr.Zero))
            return;
        ClipboardInterop.EmptyClipboard();
        foreach (DataChunk chunk in chunks)
        {
            IntPtr handle = ClipboardInterop.GlobalAlloc(GMEM_MOVEABLE, chunk.GetSize());
            Marshal.Copy(chunk.GetData(), 0, ClipboardInterop.GlobalLock(handle), chunk.GetData().Length);
            ClipboardInterop.GlobalUnlock(handle);
            uint format = chunk.GetName() == string.Empty ? chunk.GetId() : ClipboardInterop.RegisterClipboardFormat(chunk.GetName());
            ClipboardInterop.SetClipboardData(format, handle);
        }
        ClipboardInterop.CloseClipboard();
    }
}
