/*
 * Paints Image scaled to fit the control with its aspect ratio kept, centred, using bicubic
 * interpolation; nothing is drawn without an image.
 */
using NewDemo.Utility;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NewDemo.CommonControls
{
  public class StaticImage : Control
  {
    public StaticImage()
      : base()
    {
      Paint += staticImage_Paint;
    }


    public Bitmap Image { get; set; }

    private void staticImage_Paint(object sender, PaintEventArgs e)
    {
      if (Image != null)
      {
        int effectiveWidth = Width;
        int effectiveHeight = Height;

        // A 200 by 100 control with a square image draws it 100 by 100 at x 50.
        if (Width * Image.Height > Height * Image.Width)
          effectiveWidth = Height * Image.Width / Image.Height;
        else
          effectiveHeight = Width * Image.Height / Image.Width;

        e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
        e.Graphics.DrawImage(Image, new Rectangle((Width - effectiveWidth) / 2, (Height - effectiveHeight) / 2, effectiveWidth, effectiveHeight));
      }
    }

    
  }
}
