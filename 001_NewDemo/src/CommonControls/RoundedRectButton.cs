/*
 * A ThemeButton drawn as a rectangle with corners of radius 4, clickable over the whole control.
 * The face sits 2 pixels above a same-shaped shadow, and the icon is fitted with its aspect ratio
 * kept inside a 5-pixel margin.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NewDemo.Utility;

namespace NewDemo.CommonControls
{
  public class RoundedRectButton : ThemeButton
  {
    const int r = 4;
    const int iconBorder = 5;

    protected override bool IsInside(Point point)
    {
      return point.X >= 0 && point.Y >= 0 && point.X < Width && point.Y < Height;
    }

    protected override void Draw(Graphics g)
    {
      g.FillRoundedRectangle(shadowBrush, new Rectangle(0, 2, Width, Height - 2), r);

      Brush b = null;
      if (locked)
        b = pressedBrush;
      else if (mouseOver)
      {
        if (down || locked)
          b = pressedBrush;
        else
          b = hoverBrush;
      }
      else
        b = brush;


      g.FillRoundedRectangle(b, new Rectangle(0, 0, Width, Height - 2), r);

      if (Icon != null)
      {
        float effectiveWidth = Width - 2 * iconBorder;
        float effectiveHeight = Height - 2 - 2 * iconBorder;

        // Shrinks the looser side: a 100 by 40 button leaves 90 by 28, so a square icon becomes 28
        // by 28.
        if (effectiveWidth * Icon.Height > effectiveHeight * Icon.Width)
          effectiveWidth = effectiveHeight * Icon.Width / Icon.Height;
        else
          effectiveHeight = effectiveWidth * Icon.Height / Icon.Width;

        g.DrawImage(Icon, new RectangleF((Width - effectiveWidth) / 2, (Height - 2 - effectiveHeight) / 2, effectiveWidth, effectiveHeight));
      }
    }
  }
}
