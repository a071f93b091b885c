using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;

internal sealed class VerticalLabel : Control
{
    public VerticalLabel()
    {
        InitializeComponent();
    }

    private string _text;
    // Store whether the user wants the text to display up or down
    bool _updown;
    private ContentAlignment _contentAlignment = ContentAlignment.MiddleCenter;

    /// <summary>
    /// Retrieves orientation of the text
    /// </summary>
    /// <returns>True if the text is rotated by 90 degrees</returns>
    public bool GetRotateText()
    {
        return _updown;
    }

    /// <summary>
    /// Sets the orientation of the text
    /// </summary>
    /// <param name="value">True to rotate the text by 90 degrees</param>
    public void SetRotateText(bool value)
    {
        _updown = value;
        Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        // Retrieve the color of the backcolor of the control
        Color mainColor = this.BackColor;
        // Create the pen to draw the border
        Pen borderPen = new Pen(mainColor, 0);
        // Create the brush to fill in the square
        SolidBrush fillBrush = new SolidBrush(mainColor);
        // Create the brush to draw the text
        SolidBrush textBrush = new SolidBrush(this.ForeColor);
        // Execute the base paint logic
        base.OnPaint(e);
        // Retrieve the size of the control
        Size controlSize = this.Size;
        // Draw border and fill in square
        float width = controlSize.Width;
        float height = controlSize.Height;
        e.Graphics.DrawRectangle(borderPen, 0, 0, width, height);
        e.Graphics.FillRectangle(fillBrush, 0, 0, width, height);
        // Translate to bottom-left
        float transX = 0;
        float transY = height;
        // Moving the origin to the bottom-left corner means the 270° turn makes text read bottom
        // to top, with x running up the control's height and y running right.
        e.Graphics.TranslateTransform(transX, transY);
        // Determine text rotation direction
        if (GetRotateText()) e.Graphics.RotateTransform(90);
        else e.Graphics.RotateTransform(270);

        // Determine text position along the control
        float x_pos = 0;
        // Only the horizontal part of the alignment is used. Left alignments keep x_pos at 0, and
        // Top, Middle and Bottom act alike.
        if (this._contentAlignment == ContentAlignment.BottomCenter
            || this._contentAlignment == ContentAlignment.MiddleCenter
            || this._contentAlignment == ContentAlignment.TopCenter)
        {
            SizeF ss = e.Graphics.MeasureString(this._text, this.Font);
            // Example: a height of 100 and a text width of 40 give an offset of 30.
            x_pos = (float)((this.Size.Height - ss.Width) / 2);
        }

        if (this._contentAlignment == ContentAlignment.BottomRight
            || this._contentAlignment == ContentAlignment.MiddleRight
            || this._contentAlignment == ContentAlignment.TopRight)
        {
            SizeF ss = e.Graphics.MeasureString(this._text, this.Font);
            x_pos = (float)this.Size.Height - ss.Width;
        }

        // Determine vertical direction
        float y_pos = 0;
        // True means the text reads top to bottom.
        if (GetRotateText())
        {
            // After the 90° turn from the bottom-left origin, x runs down and y runs left, so
            // -Width moves the text to the right edge and -Height to the top edge. The alignment
            // offset then runs downward.
            y_pos = -this.Width + 0;
            x_pos = -this.Height + x_pos;
        }
        // Draw the string
        e.Graphics.DrawString(_text, Font, textBrush, x_pos, y_pos);
        borderPen.Dispose();
        fillBrush.Dispose();
        textBrush.Dispose();
    }

    protected override void OnResize(EventArgs e)
    {
        Invalidate();
        base.OnResize(e);
    }

    [Category("Verticallabel")]
    [Description("Text is displayed vertiaclly in container")]
    public override string Text
    {
        get { return _text; }
        set { _text = value; Invalidate(); }
    }

    public ContentAlignment GetTextAlignment()
    {
        return _contentAlignment;
    }
    
    public void SetTextAlignment(ContentAlignment value)
    {
        this._contentAlignment = value;
        Invalidate();
    }

    [DebuggerStepThrough]
    private void InitializeComponent()
    {
        this.Size = new Size(24, 100);
    }

}
