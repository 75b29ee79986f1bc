/*
 * Fills the control's area with one solid color via FillRoundedRectangle, and repaints whenever
 * the color or the size changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using NewDemo.Utility;

namespace NewDemo.CommonControls
{
  ///<summary>User control with a background in custom color</summary>
  public class ColoredControl : UserControl
  {
    private const int r=6;
    private Brush brush=new SolidBrush(Color.Gray);
    private Color color=Color.Gray;

    public ColoredControl()
    {
      Paint+=new PaintEventHandler(DoPaint);
      Resize+=new EventHandler(ColoredControl_Resize);
    }

    public Color Color
    {
      get {return color;}
      set
      {
        color=value;
        // The control owns a single brush: the old one is disposed before it is replaced, and
        // Dispose frees the last one.
        brush.Dispose();
        brush = new SolidBrush(color);
        Invalidate();
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        brush.Dispose();
      base.Dispose(disposing);
    }

    protected virtual void DoPaint(object sender, PaintEventArgs e)
    {
      e.Graphics.FillRoundedRectangle(brush,new Rectangle(0,0,Width,Height),r);
    }

    void ColoredControl_Resize(object sender, EventArgs e)
    {
      // The painted shape spans Width and Height, so a new size needs a full repaint.
      Invalidate();
    }
  }
}
