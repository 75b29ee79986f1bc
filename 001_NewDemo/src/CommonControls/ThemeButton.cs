/*
 * A round button, a circle with diameter equal to the smaller side, that raises Pressed when
 * released with the pointer over it. MouseMove and MouseLeave keep mouseOver current through
 * IsInside, MouseDown sets down only while over it, and Draw picks the pressed, hover or normal
 * brush from these flags, with locked forcing the pressed brush. Subclasses override IsInside and
 * Draw to change the shape.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;

namespace NewDemo.CommonControls
{
  public class ThemeButton : Control
  {
    public ThemeButton()
    {
      DoubleBuffered = true;
      Paint += themeButton_Paint;
      MouseDown += themeButton_MouseDown;
      MouseLeave += themeButton_MouseLeave;
      MouseMove += themeButton_MouseMove;
      MouseUp += themeButton_MouseUp;
    }

    public event Action<ThemeButton> Pressed;

    public Bitmap Icon { get; set; }

    protected Brush shadowBrush = new SolidBrush(Color.FromArgb(96, Color.Black));
    protected Brush brush;
    protected Brush pressedBrush;
    protected Brush hoverBrush;
    protected bool locked;

    public bool Locked
    {
      get
      {
        return locked;
      }
      set
      {
        locked = value;
        Invalidate();
      }
    }

    private Color color;
    public Color Color
    {
      get
      {
        return color;
      }
      set
      {
        color = value;
        if (brush != null)
          brush.Dispose();
        // Brushes stay null until their color is assigned, so Color, PressedColor and HoverColor
        // need setting before the button paints; each setter disposes the brush it replaces.
        brush = new SolidBrush(color);
      }
    }

    private Color pressedColor;
    public Color PressedColor
    {
      get
      {
        return pressedColor;
      }
      set
      {
        pressedColor = value;
        if (pressedBrush != null)
          pressedBrush.Dispose();
        pressedBrush = new SolidBrush(pressedColor);
      }
    }

    private Color hoverColor;
    public Color HoverColor
    {
      get
      {
        return hoverColor;
      }
      set
      {
        hoverColor = value;
        if (hoverBrush != null)
          hoverBrush.Dispose();
        hoverBrush = new SolidBrush(hoverColor);
      }
    }

    /// <summary>
    /// Tests against a circle of diameter min(Width, Height) at the top left, shifted up one pixel:
    /// on a 40 by 40 button the point (40,19) lies on the edge and counts as inside, while (40,10)
    /// is outside.
    /// </summary>
    protected virtual bool IsInside(Point point)
    {
      var size = Math.Min(Width, Height);
      double mx = (point.X - size * 0.5) / (size * 0.5);
      double my = (point.Y + 1 - size * 0.5) / (size * 0.5);
      return mx * mx + my * my <= 1;
    }

    protected bool down;
    protected bool mouseOver;
    private void themeButton_Paint(object sender, PaintEventArgs e)
    {
      e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
      e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
      Draw(e.Graphics);
    }

    protected virtual void Draw(Graphics g)
    {
      var size = Math.Min(Width, Height);
      g.FillEllipse(shadowBrush, new Rectangle(1, 2, size - 3, size - 3));

      Brush b = null;
      if (locked)
        b = pressedBrush;
      else if (mouseOver)
      {
        if (down)
          b = pressedBrush;
        else
          b = hoverBrush;
      }
      else
        b = brush;

      // The face is drawn 2 pixels above the shadow, so the shadow shows along the bottom.
      g.FillEllipse(b, new Rectangle(1, 0, size - 3, size - 3));

      if (Icon != null)
        g.DrawImage(Icon, new Rectangle(size / 8, size / 8 - 1, size * 6 / 8, size * 6 / 8));
    }

    private void themeButton_MouseDown(object sender, MouseEventArgs e)
    {
      if (mouseOver)
      {
        down = true;
        Invalidate();
      }
    }

    private void themeButton_MouseMove(object sender, MouseEventArgs e)
    {
      var newMouseOver = IsInside(e.Location);
      if (newMouseOver != mouseOver)
      {
        mouseOver = newMouseOver;
        Invalidate();
      }
    }

    private void themeButton_MouseUp(object sender, MouseEventArgs e)
    {
      // down is cleared on every release; Pressed fires whenever the pointer is inside at that
      // moment.
      down = false;
      if (mouseOver)
      {
        Invalidate();
        if (Pressed != null)
          Pressed(this);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        foreach (Brush b in new[] { shadowBrush, brush, pressedBrush, hoverBrush })
          if (b != null)
            b.Dispose();
      base.Dispose(disposing);
    }

    private void themeButton_MouseLeave(object sender, EventArgs e)
    {
      // MouseMove stops arriving once the pointer leaves, so the hover look is cleared here.
      if (mouseOver)
      {
        mouseOver = false;
        Invalidate();
      }
    }
  }
}
