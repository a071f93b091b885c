/*
 * Scales design-unit values by width and height factors recorded for controls. CacheControlSize
 * must first record a factor pair for a control. Each lookup then climbs the Parent chain to the
 * nearest recorded ancestor, so child controls use their container's factors. FitPictureBox uses
 * the same factors to restore a picture box's aspect ratio.
 */
using System;
using System.Collections.Generic;

internal static class ControlScaling
{
    #region Fields
    /// <summary>
    /// Keyed by control reference. Each value holds a separate width factor and height factor.
    /// </summary>
    private static Dictionary<System.Windows.Forms.Control, System.Drawing.SizeF> _designDpis = new Dictionary<System.Windows.Forms.Control, System.Drawing.SizeF>();
    #endregion Fields

    #region Methods

    #region Logic

    public static void CacheControlSize(System.Windows.Forms.Control control, System.Drawing.SizeF dpi)
    {
        // The first registration for a control wins, and later calls with other factors are
        // ignored.
        if (!_designDpis.ContainsKey(control))
        {
            _designDpis.Add(control, dpi);
        }
    }

    private static System.Drawing.SizeF FindCurrentDpi(System.Windows.Forms.Control control)
    {
        // The walk stops at the root or at a disposed control. With no recorded ancestor, both
        // factors are 1, so values come back unscaled.
        while (control != null && !control.IsDisposed)
        {
            if (_designDpis.ContainsKey(control))
            {
                return _designDpis[control];
            }
            else
            {
                control = control.Parent;
            }
        }
        return new System.Drawing.SizeF(1f, 1f);
    }

    #endregion Logic

    #region Interface
    public static float ScaledWidthFactor(this System.Windows.Forms.Control control)
    {
        return FindCurrentDpi(control).Width;
    }

    public static float ScaledHeightFactor(this System.Windows.Forms.Control control)
    {
        return FindCurrentDpi(control).Height;
    }

    public static int ScaleWidth(this System.Windows.Forms.Control control, int designUnitValue)
    {
        // The cast truncates toward zero: 15 at factor 1.25 gives 18.75, which is returned as 18.
        return (int)(designUnitValue * FindCurrentDpi(control).Width);
    }

    public static int ScaleHeight(this System.Windows.Forms.Control control, int designUnitValue)
    {
        return (int)(designUnitValue * FindCurrentDpi(control).Height);
    }

    public static System.Drawing.Point ScalePoint(this System.Windows.Forms.Control control, System.Drawing.Point designUnitLocation)
    {
        System.Drawing.SizeF dpi = FindCurrentDpi(control);
        return new System.Drawing.Point((int)(designUnitLocation.X * dpi.Width), (int)(designUnitLocation.Y * dpi.Height));
    }

    public static System.Drawing.Size ScaleSize(this System.Windows.Forms.Control control, System.Drawing.Size designUnitLocation)
    {
        // Reuses ScalePoint through the Point(Size) constructor, so both dimensions get the same
        // truncation.
        return new System.Drawing.Size(ScalePoint(control, new System.Drawing.Point(designUnitLocation)));
    }
    public static void FitPictureBox(this System.Windows.Forms.PictureBox control)
    {
        System.Drawing.SizeF dpi = FindCurrentDpi(control);
        if (dpi.Width == dpi.Height)
        {
            return;
        }
        else if (dpi.Width > dpi.Height)
        {
            // Shrinks the axis with the larger factor to the other's proportion and centres the
            // box. Width 200 at factors 1.5 by 1.0 gives 133.3, so Width drops by 67 and Left
            // moves by 33.
            float ratioWidth = control.Width / dpi.Width * dpi.Height;
            float widthDifference = (control.Width - ratioWidth) / 2f;
            // A difference of half a pixel or less is skipped.
            if (widthDifference > 0.5)
            {
                control.Width -= (int)Math.Round(widthDifference * 2f);
                control.Left += (int)Math.Round(widthDifference);
            }
        }
        else
        {
            float ratioHeight = control.Height / dpi.Height * dpi.Width;
            float heightDifference = (control.Height - ratioHeight) / 2f;
            if (heightDifference > 0.5)
            {
                control.Height -= (int)Math.Round(heightDifference * 2f);
                control.Top += (int)Math.Round(heightDifference);
            }
        }
    }
    #endregion Interface
    #endregion Methods
}
