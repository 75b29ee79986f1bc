using System;
using System.Drawing;

namespace NewDemo.Utility
{
  ///<summary>Useful extension methods for Rectangle</summary>
  internal static class RectangleExtension
  {
    ///<summary>Create a rectangle concentric to the given rectangle</summary>
    public static Rectangle CreateConcentric(this Rectangle baseRect,Size size)
    {
      var center = new PointF(baseRect.X+0.5f*baseRect.Width, baseRect.Y+0.5f*baseRect.Height);
      // Example: base (0,0,10,10) and size 4x4 give centre (5,5) and location (3,3).
      return new Rectangle((int)Math.Round(center.X-0.5f*size.Width), (int)Math.Round(center.Y-0.5f*size.Height), size.Width, size.Height);
    }
    
    ///<summary>Move the rectangle completely inside the given frame (takes precedence regarding the size of the rectangle individual edges)</summary>
    public static void MoveInside(this ref Rectangle rect, Rectangle frame)
    {
      // If rect is larger than frame, the later Min wins: right and bottom edges stay inside, left
      // and top stick out.
      rect.X = Math.Max(rect.X, frame.X);               // left edge inside
      rect.X = Math.Min(rect.X, frame.Right-rect.Width);// right edge inside
      rect.Y = Math.Max(rect.Y, frame.Y);               // top edge inside
      rect.Y = Math.Min(rect.Y, frame.Bottom-rect.Height);// bottom edge inside
    }
    
    /// <summary>
    /// Each part is rounded on its own, so the projected Right may differ by one from projecting
    /// rect.Right.
    /// </summary>
    public static Rectangle Project(this Rectangle rect,Rectangle sourceSystem,Rectangle targetSystem)
    {
      return new Rectangle(projectX(rect.Left,sourceSystem,targetSystem),
                           projectY(rect.Top,sourceSystem,targetSystem),
                           projectW(rect.Width,sourceSystem,targetSystem),
                           projectH(rect.Height,sourceSystem,targetSystem));
    }

    private static int projectX(int source,Rectangle sourceSystem,Rectangle targetSystem)
    {
      // Example: source left 0 width 100, target left 50 width 200, x=25 gives 25*200/100+50 =
      // 100.
      return (int)Math.Round((source-sourceSystem.Left)*targetSystem.Width/(double)sourceSystem.Width)+targetSystem.Left;
    }

    private static int projectY(int source,Rectangle sourceSystem,Rectangle targetSystem)
    {
      return (int)Math.Round((source-sourceSystem.Top)*targetSystem.Height/(double)sourceSystem.Height)+targetSystem.Top;
    }

    private static int projectW(int source,Rectangle sourceSystem,Rectangle targetSystem)
    {
      // Sizes scale only; no origin offset applies.
      return (int)Math.Round(source*targetSystem.Width/(double)sourceSystem.Width);
    }

    private static int projectH(int source,Rectangle sourceSystem,Rectangle targetSystem)
    {
      return (int)Math.Round(source*targetSystem.Height/(double)sourceSystem.Height);
    }
  }
}
