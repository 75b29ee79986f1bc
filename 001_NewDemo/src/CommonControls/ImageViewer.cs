/*
 * Draws Image unscaled inside borders that grow with the DPI factor, placed so the image pixel at
 * ViewCenter sits in the middle of the view area, or shows a spinning wait indicator instead. A
 * background thread started by the constructor ticks every 50 ms, advancing waitCount and, while
 * Wait is true, repainting the indicator's square through Invoke. Dispose sets stopShowWaitThread,
 * which ends that loop and stops the Wait setter from invoking.
 */
using NewDemo.Logging;
using NewDemo.Properties;
using NewDemo.Utility;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

namespace NewDemo.CommonControls
{
  /// <summary>
  ///   Renders image. 
  ///   Image is scaled to fit into the control's client area.
  ///   It also support cropping of the image (partial viewing).
  /// </summary>
  public class ImageViewer : ColoredControl
  {
    /// <summary>
    ///   Constructor of the class that creates all dependent components.
    /// </summary>
    public ImageViewer()
    {
      InitializeComponent();

      // The animation thread loops until Dispose sets stopShowWaitThread. It is a background
      // thread, so a viewer that is never disposed does not keep the process alive.
      new Thread(ShowWait) { IsBackground = true }.Start();
    }

    const int nWaitTotal = 8;
    const int nWaitVisible = 5;
    const float r0Wait = 30;
    const float r1Wait = 8;

    const int waitPeriod = 50;

    /// <summary>
    /// Five dot brushes fading quadratically, alpha (5-i)²/25*255, from 255 for the leading dot
    /// down to 10 for the last.
    /// </summary>
    static Brush[] waitBrush = new Brush[nWaitVisible];
    static ImageViewer()
    {
      for (int i = 0; i < nWaitVisible; i++)
      {
        var d = (nWaitVisible - i) / (double)nWaitVisible;
        d *= d;

        waitBrush[i] = new SolidBrush(Color.FromArgb((int)(255 * d), Color.White));
      }
    }

    bool stopShowWaitThread;
    int waitCount;

    #region Scaling with DPI

    SizeF currentScaleFactor = new SizeF(1, 1);
    protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
    {
      base.ScaleControl(factor, specified);
      // Stores the factor of the latest scaling so the borders follow the DPI: at 1.5 they are 24,
      // 114 and 36 pixels.
      currentScaleFactor = new SizeF(factor.Width, factor.Height);
    }

    private int sideBorder
    {
      get
      {
        return (int)Math.Round(16 * currentScaleFactor.Width);
      }
    }

    private int topBorder
    {
      get
      {
        return (int)Math.Round(76 * currentScaleFactor.Height);
      }
    }

    private int bottomBorder
    {
      get
      {
        return (int)Math.Round(24 * currentScaleFactor.Height);
      }
    }

    /// <summary>
    /// Area the image is drawn into; a 372 by 368 control at scale 1 gives 340 by 268.
    /// </summary>
    public Size ViewSize
    {
      get
      {
        return new Size(Width - 2 * sideBorder, Height - topBorder - bottomBorder);
      }

    }
    #endregion

    public Bitmap Image { get; set; }

    Point viewCenter;
    public Point ViewCenter
    {
      get
      {
        return viewCenter;
      }

      set
      {
        viewCenter = value;
        this.Invalidate();
        this.Update();
      }
    }

    bool wait;
    public bool Wait
    {
      set
      {
        // Starting resets waitCount so the dots begin at the same angle; stopping repaints through
        // Invoke, which works from any thread, unless the viewer is being disposed.
        wait = value;
        if (wait)
          waitCount = 0;
        else if (!stopShowWaitThread)
          this.Invoke(new Action(Refresh));
      }
    }

    private void ShowWait()
    {
      while (!stopShowWaitThread)
      {
        // Invoke failures, for example before the handle exists, are ignored so the loop keeps
        // running; waitCount advances on every tick either way.
        if (wait)
          try
          {
            this.Invoke(new Action(invalidateWait));
          }
          catch (Exception)
          {
          }

        waitCount++;
        Thread.Sleep(waitPeriod);
      }
    }

    protected override void DoPaint(object sender, PaintEventArgs e)
    {
      base.DoPaint(sender, e);

      if (wait)
      {
        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

        var center = new PointF(this.Width * .5f, this.Height * .5f);
        for (int i = 0; i < nWaitVisible; i++)
        {
          // Dot i sits i*45 degrees behind the leading one, which starts 22.5 degrees off straight
          // up, and each tick turns all dots 22.5 degrees, a full turn every 16 ticks or 800 ms.
          var angle = -Math.PI / 2 - Math.PI / 8 * ((i * 2 + 1) - waitCount);
          var p = new PointF(center.X + r0Wait * (float)Math.Cos(angle),
                       center.Y + r0Wait * (float)Math.Sin(angle));

          e.Graphics.FillEllipse(waitBrush[i], new RectangleF(p.X - r1Wait, p.Y - r1Wait, r1Wait * 2, r1Wait * 2));
        }
        return;
      }

      if (Image != null)
      {
        // The source origin is ViewCenter minus half the view size, so ViewCenter lands mid-view:
        // with a 372-wide control at scale 1 and ViewCenter.X 500, the source starts at x 330 and
        // spans 340 pixels.
        var sourceRect = new Rectangle(sideBorder - (this.Width / 2 - viewCenter.X),
                                       topBorder - ((this.Height - topBorder - bottomBorder) / 2 - (viewCenter.Y - topBorder)),
                                       this.Width - 2 * sideBorder,
                                       this.Height - topBorder - bottomBorder);

        e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;

        e.Graphics.DrawImage(Image, sideBorder, topBorder, sourceRect, GraphicsUnit.Pixel);
      }
    }

    private void invalidateWait()
    {
      // A square reaching r0Wait+r1Wait = 38 pixels left of and above the centre and 78 pixels
      // wide, covering every dot position; Update paints it at once.
      this.Invalidate(new Rectangle((int)(this.Width * .5f - r0Wait - r1Wait),
                                    (int)(this.Height * .5f - r0Wait - r1Wait),
                                    ((int)(r1Wait + r0Wait) + 1) * 2,
                                    ((int)(r1Wait + r0Wait) + 1) * 2));
      this.Update();
    }


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // Set first so the animation thread leaves its loop within one period.
      stopShowWaitThread = true;

      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // ImageViewer
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.DoubleBuffered = true;
      this.Name = "ImageViewer";
      this.Size = new System.Drawing.Size(372, 368);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
