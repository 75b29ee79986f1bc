using System.Drawing;
using System.Drawing.Drawing2D;

namespace NewDemo.Utility
{
  ///<summary>Useful extension methods for Graphics</summary>
  internal static class GraphicsExtension
  {
    ///<summary>Draw a rounded rectangle with radius 'r'</summary>
    public static void FillRoundedRectangle(this Graphics g, Brush brush, Rectangle rect, int r)
    {
      // The smoothing mode stays set on the caller's Graphics after this returns.
      g.SmoothingMode=SmoothingMode.AntiAlias;
      using (GraphicsPath path=GetRoundedRect(rect,r))
        g.FillPath(brush,path);
    }

    /// <summary>
    /// Four corner arcs of diameter 2*radius, traced clockwise from 180°, so each side is the
    /// straight segment joining neighbouring arcs.
    /// </summary>
    private static GraphicsPath GetRoundedRect(Rectangle baseRect,float radius)
    {
      // create the arc for the rectangle sides and declare
      // a graphics path object for the drawing
      float diameter = radius*2.0F;

      SizeF sizeF = new SizeF(diameter,diameter);
      RectangleF arc = new RectangleF(baseRect.Location,sizeF);
      GraphicsPath path = new GraphicsPath();

      // top left arc
      arc.Offset(-0.5f,-0.5f);
      path.AddArc(arc,180,90);

      // top right arc
      arc.X = baseRect.Right-diameter+-0.5f;
      path.AddArc(arc,270,90);

      // bottom right arc
      arc.Y = baseRect.Bottom-diameter+-0.5f;
      path.AddArc(arc,0,90);

      // bottom left arc
      arc.X = baseRect.Left+-0.5f;
      path.AddArc(arc,90,90);

      path.CloseFigure();
      return path;
    }
  }
}
