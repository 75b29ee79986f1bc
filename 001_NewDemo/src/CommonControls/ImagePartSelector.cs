/*
 * Shows a bitmap, or the ImageRect part of it, centred in the control and shrunk with its aspect
 * ratio kept when it is too large, and lets the user move or resize a selection frame over it. The
 * selection is held twice: selectionRectangle in image pixels and selectionDrawRectangle in
 * control pixels. setRectangles lays out imageDrawRect and maps the stored selection onto the
 * screen, while the mouse handlers edit the screen rectangle and currentSelectionRectangle maps it
 * back. MouseDown records what was grabbed and where, MouseMove applies the drag relative to that
 * start and raises SelectionChanging, and MouseUp stores the result and raises both events.
 */
using NewDemo.Utility;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace NewDemo.CommonControls
{
  public class ImagePartSelector : Control
  {
    /// <summary>
    /// FixedAspectRatio derives the other dimension from the FixedAspectRatio property, read as
    /// width divided by height; MoveOnly draws no handles and only allows dragging the whole frame.
    /// </summary>
    public enum ControlMode { FullControl, FixedAspectRatio, MoveOnly }

    /// <summary>
    /// Handles reach this many pixels around each edge midpoint, and an edge is grabbed when the
    /// pointer is within this many pixels of it.
    /// </summary>
    private const int handleRange = 5;

    public int FrameToEdgeMargin { get; set; }
    private Rectangle imageDrawRect;
    /// <summary>
    /// Selection in control coordinates; drags edit it directly, and it stays ahead of
    /// selectionRectangle until MouseUp maps it back.
    /// </summary>
    private Rectangle selectionDrawRectangle;

    public event Action<ImagePartSelector, Rectangle> SelectionChanging;
    /// <summary>
    /// Raised on every mouse up while an image is set, after selectionRectangle holds the result,
    /// even when the click started no drag.
    /// </summary>
    public event Action<ImagePartSelector> SelectionChangingDone;

    private Bitmap image;
    public Bitmap Image
    {
      get
      {
        return image;
      }
      set
      {
        image = value;
        // Cancels a drag in progress so the next mouse move cannot resize against a frame laid out
        // for the previous image.
        frameDragging = FrameSide.None;
        setRectangles();
        Invalidate();
      }
    }

    private bool showSelection;
    public bool ShowSelection
    {
      get
      {
        return this.showSelection;
      }
      set
      {
        this.showSelection = value;
        Invalidate();
      }
    }

    public ControlMode Mode { get; set; }
    public bool AlignToRight { get; set; }
    public bool AlignToBottom { get; set; }
    public double FixedAspectRatio { get; set; }
    public Pen FramePen { get; set; }
    public Pen HandlePen { get; set; }

    private Rectangle? imageRect;
    public Rectangle? ImageRect
    {
      get
      {
        return imageRect;
      }
      set
      {
        imageRect = value;
        setRectangles();
        Invalidate();
      }
    }

    /// <summary>
    /// ImageRect if set, otherwise the whole bitmap, or an empty rectangle without an image; the
    /// selection is kept in this rectangle's coordinate space.
    /// </summary>
    private Rectangle getImageRect()
    {
      if (!imageRect.HasValue)
        return image != null ? new Rectangle(0, 0, image.Width, image.Height) : new Rectangle(0, 0, 0, 0);
      else
        return imageRect.Value;
    }

    private Rectangle selectionRectangle;
    private Brush handleBrush = new SolidBrush(Color.White);

    public Rectangle SelectionRectangle
    {
      get
      {
        return selectionRectangle;
      }
      set
      {
        selectionRectangle = value;
        selectionRectangle.Intersect(getImageRect());
        setRectangles();
        // Clearing both flags makes currentSelectionRectangle restore this exact size when mapping
        // back, so a later move alone cannot change it through rounding.
        widthChanged = false;
        heightChanged = false;

        Invalidate();
      }
    }

    public ImagePartSelector()
      : base()
    {
      DoubleBuffered = true;
      Paint += CropControl_Paint;
      MouseDown += CropControl_MouseDown;
      MouseMove += CropControl_MouseMove;
      MouseUp += CropControl_MouseUp;
      Resize += CropControl_Resize;

      FramePen = new Pen(Color.FromArgb(255, 255, 0, 0), 4.0f);
      HandlePen = new Pen(Color.FromArgb(255, 255, 0, 0), 1.0f);
    }

    private void CropControl_Paint(object sender, PaintEventArgs e)
    {
      if (image != null)
      {
        // Serializes drawing with any other code that locks the same bitmap, since a GDI+ Bitmap
        // cannot be used by two threads at once.
        lock (image)
        {
          e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
          e.Graphics.DrawImage(image, imageDrawRect, getImageRect(), GraphicsUnit.Pixel);
        }

        if (showSelection)
        {
          var r = selectionDrawRectangle;
          // The pen is centred on the outline, so inflating by half its width puts the stroke
          // outside the selection: a 4-pixel pen grows the rectangle by 2 and covers the 4 pixels
          // beyond each edge.
          r.Inflate((int)Math.Round(FramePen.Width / 2), (int)Math.Round(FramePen.Width / 2));
          e.Graphics.DrawRectangle(FramePen, r);

          if (Mode != ControlMode.MoveOnly)
          {
            var mx = selectionDrawRectangle.X + selectionDrawRectangle.Width / 2;
            var my = selectionDrawRectangle.Y + selectionDrawRectangle.Height / 2;

            var offsetHandle = 1;

            // Each handle is a 9 by 9 square (2*5-1) starting 5 pixels before the edge, so it
            // straddles the edge at its midpoint.
            r = new Rectangle(selectionDrawRectangle.Left - handleRange, my - handleRange, handleRange * 2 - offsetHandle, handleRange * 2 - offsetHandle);
            e.Graphics.FillRectangle(handleBrush, r);
            e.Graphics.DrawRectangle(HandlePen, r);

            r = new Rectangle(selectionDrawRectangle.Right - handleRange, my - handleRange, handleRange * 2 - offsetHandle, handleRange * 2 - offsetHandle);
            e.Graphics.FillRectangle(handleBrush, r);
            e.Graphics.DrawRectangle(HandlePen, r);

            r = new Rectangle(mx - handleRange, selectionDrawRectangle.Top - handleRange, handleRange * 2 - offsetHandle, handleRange * 2 - offsetHandle);
            e.Graphics.FillRectangle(handleBrush, r);
            e.Graphics.DrawRectangle(HandlePen, r);

            r = new Rectangle(mx - handleRange, selectionDrawRectangle.Bottom - handleRange, handleRange * 2 - offsetHandle, handleRange * 2 - offsetHandle);
            e.Graphics.FillRectangle(handleBrush, r);
            e.Graphics.DrawRectangle(HandlePen, r);
          }
        }
      }
    }

    private void CropControl_Resize(object sender, EventArgs e)
    {
      if (image != null)
      {
        setRectangles();
        Invalidate();
      }
    }

    /// <summary>
    /// Set when a drag changed that dimension on screen; until SelectionRectangle is assigned
    /// again, currentSelectionRectangle takes that dimension from the mapped rectangle.
    /// </summary>
    private bool widthChanged;
    private bool heightChanged;

    /// <summary>
    /// Maps the screen frame back with Project; each dimension not changed by a drag is replaced by
    /// the stored size, centred on the mapped rectangle, which is then moved inside the image.
    /// Without this, a 100-pixel-wide selection on an image 1000 pixels wide drawn 333 wide would
    /// be about 33 screen pixels and could come back as 99.
    /// </summary>
    private Rectangle currentSelectionRectangle()
    {
      var rect = selectionDrawRectangle.Project(imageDrawRect, getImageRect());

      if (!widthChanged || !heightChanged)
      {
        if (!widthChanged && !heightChanged)
          rect = rect.CreateConcentric(new Size(selectionRectangle.Width, selectionRectangle.Height));
        else if (!widthChanged)
          rect = rect.CreateConcentric(new Size(selectionRectangle.Width, rect.Height));
        else if (!heightChanged)
          rect = rect.CreateConcentric(new Size(rect.Width, selectionRectangle.Height));

        rect.MoveInside(getImageRect());
      }

      return rect;
    }

    /// <summary>
    /// Fits the image into the control minus a pen-width margin, keeping its aspect ratio. A 408 by
    /// 308 control with a 4-pixel pen gives 400 by 300 at (4,4); for an 800 by 400 image, 800*300
    /// &gt; 400*400, so the height becomes 200 and Y moves by (308-200)/2-4 = 50 to 54, centring
    /// it.
    /// </summary>
    private void setRectangles()
    {
      if (image != null)
      {
        var offset = (int)Math.Round(FramePen.Width);
        imageDrawRect = new Rectangle(0, 0, Width, Height);
        imageDrawRect.Inflate(-offset, -offset);

        if (getImageRect().Width * imageDrawRect.Height > getImageRect().Height * imageDrawRect.Width)
        {
          imageDrawRect.Height = imageDrawRect.Width * getImageRect().Height / getImageRect().Width;
          imageDrawRect.Y += (Height - imageDrawRect.Height) / 2 - offset;
        }
        else
        {
          imageDrawRect.Width = imageDrawRect.Height * getImageRect().Width / getImageRect().Height;
          imageDrawRect.X += (Width - imageDrawRect.Width) / 2 - offset;
        }

        // A smaller image is drawn 1:1 and centred instead, so it is never enlarged: a 200 by 100
        // image in that control lands at (104,104).
        if (imageDrawRect.Width > getImageRect().Width || imageDrawRect.Height > getImageRect().Height)
          imageDrawRect = new Rectangle((Width - getImageRect().Width) / 2, (Height - getImageRect().Height) / 2, getImageRect().Width, getImageRect().Height);

        selectionDrawRectangle = selectionRectangle.Project(getImageRect(), imageDrawRect);
      }
    }

    /// <summary>
    /// Without a drag this only sets the cursor; during one it edits the grabbed edge or the whole
    /// frame, repaints the affected area and reports the selection.
    /// </summary>
    private void CropControl_MouseMove(object sender, MouseEventArgs e)
    {
      if (image == null)
        return;

      if (frameDragging == FrameSide.None)
      {
        var side = getFrameDragSide(e.X, e.Y);
        switch (side)
        {
          case FrameSide.Left:
          case FrameSide.Right:
            Cursor = Cursors.SizeWE;
            break;
          case FrameSide.Top:
          case FrameSide.Bottom:
            Cursor = Cursors.SizeNS;
            break;
          case FrameSide.Center:
            Cursor = Cursors.SizeAll;
            break;
          default:
            Cursor = Cursors.Default;
            break;
        }
      }
      else
      {
        var oldRectangle = selectionDrawRectangle;
        // xRange collects the x values and yRange the y values of the area to repaint; if either
        // stays empty, the union of old and new frames is repainted instead.
        var xRange = Range.Empty;
        var yRange = Range.Empty;

        switch (frameDragging)
        {
          case FrameSide.Left:
            {
              // New width with the right edge fixed: a pointer 10 pixels left of the press point
              // widens the frame by 10. The width is then limited so the left edge stops at the
              // image, and the floor of 1 is applied last.
              int cx = frameDragStartRectangle.Width - e.Location.X + frameDragStart.X;
              cx = Math.Min(cx, frameDragStartRectangle.Width - imageDrawRect.Left + frameDragStartRectangle.X);
              cx = Math.Max(cx, 1);

              if (Mode == ControlMode.FixedAspectRatio)
              {
                // The width is capped so the derived height, width/ratio, fits the image, and that
                // height is centred on the start frame's middle. With ratio 2 and width 100 the
                // height is 50, and a start frame at Y 40 with height 30 gives Y 30.
                cx = Math.Min(cx, (int)((imageDrawRect.Height + 0.499999) * FixedAspectRatio));
                selectionDrawRectangle.Height = (int)Math.Round(cx / FixedAspectRatio);
                selectionDrawRectangle.Y = frameDragStartRectangle.Y + (frameDragStartRectangle.Height - selectionDrawRectangle.Height) / 2;
                selectionDrawRectangle.MoveInside(imageDrawRect);
                heightChanged = true;
              }

              selectionDrawRectangle.X = frameDragStartRectangle.Right - cx;
              selectionDrawRectangle.Width = cx;
              widthChanged = true;
              if (Mode != ControlMode.FixedAspectRatio)
              {
                // Only the left side moved, so the band runs from past the middle handles to just
                // beyond the left stroke, for both old and new frames. With a fixed ratio nothing
                // is collected and the union of both frames is repainted.
                xRange.Add(oldRectangle.X + oldRectangle.Width / 2 + handleRange, oldRectangle.X - (int)FramePen.Width - 1);
                xRange.Add(selectionDrawRectangle.X + selectionDrawRectangle.Width / 2 + handleRange, selectionDrawRectangle.X - (int)FramePen.Width - 1);
                yRange.Add(selectionDrawRectangle.Y - (int)FramePen.Width - 1, selectionDrawRectangle.Bottom + (int)FramePen.Width + 1);
              }
              break;
            }

          case FrameSide.Right:
            // Mirror of the Left case with the left edge fixed.
            selectionDrawRectangle.Width = frameDragStartRectangle.Width + e.Location.X - frameDragStart.X;
            selectionDrawRectangle.Width = Math.Max(selectionDrawRectangle.Width, 1);
            selectionDrawRectangle.Width = Math.Min(selectionDrawRectangle.Width, imageDrawRect.Right - selectionDrawRectangle.Left);

            if (Mode == ControlMode.FixedAspectRatio)
            {
              selectionDrawRectangle.Width = Math.Min(selectionDrawRectangle.Width, (int)((imageDrawRect.Height + 0.499999) * FixedAspectRatio));
              selectionDrawRectangle.Height = (int)Math.Round(selectionDrawRectangle.Width / FixedAspectRatio);
              selectionDrawRectangle.Y = frameDragStartRectangle.Y + (frameDragStartRectangle.Height - selectionDrawRectangle.Height) / 2;
              selectionDrawRectangle.MoveInside(imageDrawRect);
              heightChanged = true;
            }

            widthChanged = true;
            if (Mode != ControlMode.FixedAspectRatio)
            {
              xRange.Add(oldRectangle.X + oldRectangle.Width / 2 - handleRange, oldRectangle.Right + (int)FramePen.Width + 1);
              xRange.Add(selectionDrawRectangle.X + selectionDrawRectangle.Width / 2 - handleRange, selectionDrawRectangle.Right + (int)FramePen.Width + 1);
              yRange.Add(selectionDrawRectangle.Y - (int)FramePen.Width - 1, selectionDrawRectangle.Bottom + (int)FramePen.Width + 1);
            }
            break;

          case FrameSide.Top:
            {
              // Vertical counterpart of the Left case, with the bottom edge fixed.
              int cy = frameDragStartRectangle.Height - e.Location.Y + frameDragStart.Y;
              cy = Math.Min(cy, frameDragStartRectangle.Height - imageDrawRect.Top + frameDragStartRectangle.Y);
              cy = Math.Max(cy, 1);

              if (Mode == ControlMode.FixedAspectRatio)
              {
                // Here the height is capped so the derived width, height times ratio, fits the
                // image width.
                cy = Math.Min(cy, (int)((imageDrawRect.Width + 0.499999) / FixedAspectRatio));
                selectionDrawRectangle.Width = (int)Math.Round(cy * FixedAspectRatio);
                selectionDrawRectangle.X = frameDragStartRectangle.X + (frameDragStartRectangle.Width - selectionDrawRectangle.Width) / 2;
                selectionDrawRectangle.MoveInside(imageDrawRect);
                widthChanged = true;
              }

              selectionDrawRectangle.Y = frameDragStartRectangle.Bottom - cy;
              selectionDrawRectangle.Height = cy;
              heightChanged = true;
              if (Mode != ControlMode.FixedAspectRatio)
              {
                xRange.Add(selectionDrawRectangle.X - (int)FramePen.Width - 1, selectionDrawRectangle.Right + (int)FramePen.Width + 1);
                yRange.Add(oldRectangle.Y + oldRectangle.Height / 2 + handleRange, oldRectangle.Y - (int)FramePen.Width - 1);
                yRange.Add(selectionDrawRectangle.Y + selectionDrawRectangle.Height / 2 + handleRange, selectionDrawRectangle.Y - (int)FramePen.Width - 1);
              }
              break;
            }

          case FrameSide.Bottom:
            selectionDrawRectangle.Height = frameDragStartRectangle.Height + e.Location.Y - frameDragStart.Y;
            selectionDrawRectangle.Height = Math.Max(selectionDrawRectangle.Height, 1);
            selectionDrawRectangle.Height = Math.Min(selectionDrawRectangle.Height, imageDrawRect.Bottom - selectionDrawRectangle.Top);

            if (Mode == ControlMode.FixedAspectRatio)
            {
              selectionDrawRectangle.Height = Math.Min(selectionDrawRectangle.Height, (int)((imageDrawRect.Width + 0.499999) / FixedAspectRatio));
              selectionDrawRectangle.Width = (int)Math.Round(selectionDrawRectangle.Height * FixedAspectRatio);
              selectionDrawRectangle.X = frameDragStartRectangle.X + (frameDragStartRectangle.Width - selectionDrawRectangle.Width) / 2;
              selectionDrawRectangle.MoveInside(imageDrawRect);
              widthChanged = true;
            }

            heightChanged = true;
            if (Mode != ControlMode.FixedAspectRatio)
            {
              xRange.Add(selectionDrawRectangle.X - (int)FramePen.Width - 1, selectionDrawRectangle.Right + (int)FramePen.Width + 1);
              yRange.Add(oldRectangle.Y + oldRectangle.Height / 2 - handleRange, oldRectangle.Bottom + (int)FramePen.Width + 1);
              yRange.Add(selectionDrawRectangle.Y + selectionDrawRectangle.Height / 2 - handleRange, selectionDrawRectangle.Bottom + (int)FramePen.Width + 1);
            }
            break;

          case FrameSide.Center:
            // Moves the frame by the pointer offset since the press, clamped to imageDrawRect,
            // without changing its size or setting either change flag.
            selectionDrawRectangle.X = frameDragStartRectangle.X + e.Location.X - frameDragStart.X;
            selectionDrawRectangle.X = Math.Max(selectionDrawRectangle.X, imageDrawRect.Left);
            selectionDrawRectangle.X = Math.Min(selectionDrawRectangle.X, imageDrawRect.Right - selectionDrawRectangle.Width);
            selectionDrawRectangle.Y = frameDragStartRectangle.Y + e.Location.Y - frameDragStart.Y;
            selectionDrawRectangle.Y = Math.Max(selectionDrawRectangle.Y, imageDrawRect.Top);
            selectionDrawRectangle.Y = Math.Min(selectionDrawRectangle.Y, imageDrawRect.Bottom - selectionDrawRectangle.Height);
            break;

        }

        // Without both ranges, the union of both frames grown by the pen width plus one is
        // repainted, enough to cover the stroke and the handles that stick out of the frame.
        var region = new Rectangle();
        if (xRange.HasElements && yRange.HasElements)
          region = new Rectangle(xRange.Min, yRange.Min, xRange.Extent, yRange.Extent);
        else
        {
          region = Rectangle.Union(oldRectangle, selectionDrawRectangle);
          region.Inflate((int)FramePen.Width + 1, (int)FramePen.Width + 1);
        }

        // Update paints at once instead of waiting for the message queue, so the frame keeps up
        // with the pointer.
        Invalidate(region);
        Update();

        // selectionRectangle itself changes only on mouse up.
        if (SelectionChanging != null)
          SelectionChanging(this, currentSelectionRectangle());
      }
    }

    private enum FrameSide { None, Center, Left, Top, Right, Bottom }

    /// <summary>
    /// Takes the nearest edge within handleRange, counting an edge only while the pointer lies
    /// along its span plus handleRange; ties go to the edge checked first. With a frame from x 100
    /// to 200, a pointer at x 103 and 2 pixels below the top is 3 from Left and 2 from Top, so Top
    /// wins. Otherwise a point inside gives Center; nothing is grabbed while the selection is
    /// hidden.
    /// </summary>
    private FrameSide getFrameDragSide(int x, int y)
    {
      FrameSide side = FrameSide.None;
      if (showSelection)
      {
        if (Mode != ControlMode.MoveOnly)
        {
          int minDistance = handleRange + 1;
          int distance;
          if (y >= selectionDrawRectangle.Top - handleRange && y <= selectionDrawRectangle.Bottom + handleRange)
          {
            distance = Math.Abs(x - selectionDrawRectangle.Left);
            if (distance < minDistance)
            {
              side = FrameSide.Left;
              minDistance = distance;
            }

            distance = Math.Abs(x - selectionDrawRectangle.Right);
            if (distance < minDistance)
            {
              side = FrameSide.Right;
              minDistance = distance;
            }
          }

          if (x >= selectionDrawRectangle.Left - handleRange && x <= selectionDrawRectangle.Right + handleRange)
          {
            distance = Math.Abs(y - selectionDrawRectangle.Top);
            if (distance < minDistance)
            {
              side = FrameSide.Top;
              minDistance = distance;
            }

            distance = Math.Abs(y - selectionDrawRectangle.Bottom);
            if (distance < minDistance)
            {
              side = FrameSide.Bottom;
              minDistance = distance;
            }
          }
        }

        if (side == FrameSide.None)
          if (selectionDrawRectangle.Contains(x, y))
            side = FrameSide.Center;
      }

      return side;
    }

    /// <summary>
    /// Drag state set by MouseDown; each move is computed from the press point and start frame, so
    /// clamping in one step does not carry into the next.
    /// </summary>
    private FrameSide frameDragging;
    private Point frameDragStart;
    private Rectangle frameDragStartRectangle;

    private void CropControl_MouseDown(object sender, MouseEventArgs e)
    {
      if (image != null)
      {
        frameDragging = getFrameDragSide(e.X, e.Y);
        frameDragStart = e.Location;
        frameDragStartRectangle = selectionDrawRectangle;
      }
    }

    private void CropControl_MouseUp(object sender, MouseEventArgs e)
    {
      if (image != null)
      {
        // Ending the drag first makes the MouseMove call only update the cursor; the mapped result
        // then becomes the stored selection.
        frameDragging = FrameSide.None;
        CropControl_MouseMove(sender, e);
        selectionRectangle = currentSelectionRectangle();
        if (SelectionChanging != null)
          SelectionChanging(this, selectionRectangle);

        if (SelectionChangingDone != null)
          SelectionChangingDone(this);
      }
    }
  }
}
