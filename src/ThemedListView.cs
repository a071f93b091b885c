/*
 * A ListView that, on Windows NT 6 or later with themes active, applies a window theme named by a
 * resource string once its handle exists. UseModernTheme lets subclasses choose between themed and
 * owner drawing.
 */
using System;
using System.Windows.Forms;


internal class ThemedListView : ListView
{
  public ThemedListView()
  {
  }

  protected override void OnHandleCreated(EventArgs e)
  {
    base.OnHandleCreated(e);
    if (!this.UseModernTheme())
      return;
    NativeMethods.SetWindowTheme(this.Handle, ResourceStrings.GetString(-1392408007), null);
  }

  protected bool UseModernTheme()
  {
    if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6)
      return NativeMethods.IsThemeActive();
    return false;
  }
}
