/*
 * Holds one character and its name. They are parsed from a tab-separated line whose first field is
 * the decimal character code and whose second field is the name. The character can be rendered
 * centred in white on a copy of a shared bitmap.
 */
using System;
using System.Drawing;

internal sealed class Glyph
{
  //--------------------------------------------------Members------------------------------------------------------//
  private char symbol;
  private string name = string.Empty;

  //----------------------------------------------End of Members---------------------------------------------------//

  public Glyph(char symbol, string name)
  {
    this.symbol = symbol;
    this.name = name;
  }

  public char GetSymbol()
  {
    return this.symbol;
  }

  public string GetName()
  {
    return this.name;
  }

  public Image RenderImage()
  {
    // Cloning leaves the shared resource bitmap untouched, and the returned copy belongs to the
    // caller.
    Bitmap image = (Bitmap)ImageResources.GetBitmap02().Clone();
    using (Graphics graphics = Graphics.FromImage(image))
    using (StringFormat format = new StringFormat())
    using (Font font = new Font(ResourceStrings.GetString(-1392408054), 10f, FontStyle.Regular))
    {
      format.Alignment = StringAlignment.Center;
      format.LineAlignment = StringAlignment.Center;
      graphics.DrawString(this.symbol.ToString(), font, Brushes.White, new Rectangle(0, 0, 24, 24), format);
    }
    return image;
  }

  public static Glyph Parse(string line)
  {
    string[] parts = line.Split('\t');
    // The cast to char keeps only the low 16 bits of the parsed code.
    return new Glyph((char)int.Parse(parts[0]), parts[1]);
  }
}
