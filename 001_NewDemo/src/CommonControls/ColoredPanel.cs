/*
 * Paints the panel as a rounded rectangle of radius 6 that covers its full size, using a brush
 * kept in step with the Color property. Setting Color swaps the brush and repaints. Resizing also
 * repaints so the shape follows the new bounds.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using NewDemo.Utility;

namespace NewDemo.CommonControls
{
  ///<summary>Panel with a background in custom color</summary>
  class ColoredPanel : Panel
  {
    private const int r=6;
    private Brush brush=new SolidBrush(Color.Gray);
    public Color color=Color.Gray;

    public ColoredPanel()
    {
      Paint+=new PaintEventHandler(ColoredPanel_Paint);
      Resize+=new EventHandler(ColoredPanel_Resize);
    }

    public Color Color
    {
      get {return color;}
      set
      {
        color=value;
        // The panel owns its brush, so the old one is released before it is replaced; Dispose
        // releases the last one.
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

    void ColoredPanel_Paint(object sender, PaintEventArgs e)
    {
      GraphicsExtension.FillRoundedRectangle(e.Graphics,brush,new Rectangle(0,0,Width,Height),r);
    }

    void ColoredPanel_Resize(object sender, EventArgs e)
    {
      Invalidate();
    }
  }
}
