using System;
using System.Windows.Forms;
using Xunit;

// NativeMethods and WindowHelper over the Windows stand-in (stubs/win32).
public class Win32StandInTests
{
    [Fact]
    public void SetWindowStateShowsTheFormAndSetsItsZOrder()
    {
        using (BaseForm form = new BaseForm())
        {
            form.SetWindowState(BaseForm.WindowMode.TopMost, false);
            Assert.True(form.Visible);
            Assert.True(form.TopMost);
            WindowHelper.ClearTopMost(form);
            Assert.False(form.TopMost);
        }
    }

    [Fact]
    public void ForegroundProcessIsReadThroughTheWindowsCalls()
    {
        string before = Environment.GetEnvironmentVariable("TYPEACCENTS_FOREGROUND");
        try
        {
            Environment.SetEnvironmentVariable("TYPEACCENTS_FOREGROUND", @"C:\Program Files\Office\WINWORD.EXE|Document1 - Word");
            Assert.Equal("winword.exe", NativeMethods.GetForegroundProcessName());
            Assert.Equal("Document1 - Word", NativeMethods.GetForegroundWindowTitle());
            Assert.False(NativeMethods.IsForegroundNotepad());
            Environment.SetEnvironmentVariable("TYPEACCENTS_FOREGROUND", @"C:\WINDOWS\NOTEPAD.EXE|Untitled - Notepad");
            Assert.True(NativeMethods.IsForegroundNotepad());
            Assert.Equal(1033, NativeMethods.GetInputLanguageId());
        }
        finally
        {
            Environment.SetEnvironmentVariable("TYPEACCENTS_FOREGROUND", before);
        }
    }
}
