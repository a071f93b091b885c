using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

internal sealed class ProcessRecord
{
    private string processName = string.Empty;
    private string windowTitle = string.Empty;
    private RecordKind kind;
    private bool flagged;

    public string GetProcessName() { return processName; }
    public void SetProcessName(string value) { processName = value; }

    public string GetWindowTitle() { return windowTitle; }
    public void SetWindowTitle(string value) { windowTitle = value; }

    public RecordKind GetKind() { return kind; }
    public void SetKind(RecordKind value) { kind = value; }

    public bool GetFlagged() { return flagged; }
    public void SetFlagged(bool value) { flagged = value; }

    // "process name<TAB>window title<TAB>kind<TAB>flagged (0 or 1)"
    public static ProcessRecord Parse(string text)
    {
        string[] parts = text.Split('\t');
        ProcessRecord record = new ProcessRecord();
        record.SetProcessName(parts[0]);
        record.SetWindowTitle(parts[1]);
        record.SetKind((RecordKind)int.Parse(parts[2]));
        record.SetFlagged(parts[3].Trim() == "1");
        return record;
    }

    public override string ToString()
    {
        return GetProcessName() + "\t" + GetWindowTitle().Replace('\t', ' ') + "\t" + (int)GetKind() + "\t" + (GetFlagged() ? "1" : "0");
    }

    public static byte[] ToPngBytes(Image image)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            image.Save(stream, ImageFormat.Png);
            return stream.ToArray();
        }
    }

    public static Image FromPngBytes(byte[] data)
    {
        using (MemoryStream stream = new MemoryStream(data))
        using (Image image = Image.FromStream(stream))
            return new Bitmap(image);
    }

    public enum RecordKind { Default = 0, Right = 1, Paste = 2, ShiftInsert = 3 }
}
