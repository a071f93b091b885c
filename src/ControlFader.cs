using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Fades a control's text between white and its own colour.
/// </summary>
internal sealed class ControlFader
{
    private readonly Control target;
    private readonly Color original;

    public ControlFader(Control target)
    {
        this.target = target;
        this.original = target.ForeColor;
    }

    public Control GetTarget()
    {
        return target;
    }

    /// <summary>
    /// Shows amount/255 of the original colour over white: 0 is white (and hidden), 255 the original colour.
    /// </summary>
    public void FadeTowardWhite(byte amount)
    {
        target.ForeColor = Color.FromArgb(Blend(original.R, amount), Blend(original.G, amount), Blend(original.B, amount));
        target.Visible = amount > 0;
    }

    private static int Blend(int value, byte amount)
    {
        return 255 - (255 - value) * amount / 255;
    }
}
