/*
 * Offers a drop-down of four comparison scalers and rescales through whichever one the user picks,
 * so its output can be set against another method's. The constructor fills the list, and restoring
 * the saved choice runs the selection handler. That handler saves the choice, sets the current
 * algorithm, moves the presenter to Calculating, tells listeners, repaints and starts the
 * recalculation. The base class gets the chosen scaler through CurrentAlgo.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace NewDemo
{
  public partial class ComparisonAlgoPresenter : AlgoPresenter
  {
    public ComparisonAlgoPresenter()
    {
      InitializeComponent();

      // The order of these items must match compareOptions, because the handler indexes that array
      // with SelectedIndex.
      comboBoxAlgo.Items.Add(new PixelRepeatAlgo());
      comboBoxAlgo.Items.Add(new BLIntAlgo());
      comboBoxAlgo.Items.Add(new BCIntAlgo());
      // A reference is kept so that Release can free the image buffer this algorithm holds.
      bcIntPlusSharpenAlgo = new BCIntPlusSharpenAlgo();
      comboBoxAlgo.Items.Add(bcIntPlusSharpenAlgo);

      // The saved code is looked up in compareOptions. A missing code gives -1, which Math.Max
      // raises to 0 (Pixel Repeat). The assignment raises SelectedIndexChanged, so the handler
      // runs once here.
      comboBoxAlgo.SelectedIndex = Math.Max(Array.IndexOf(compareOptions, Settings.Text[Settings.CompareType]), 0);
    }

    public event Action<AlgoPresenter> RecalculateStarting;

    #region Infrastructure for Implementation of Base Class

    public override void Release()
    {
      base.Release();
      // Blurred lives inside the sharpen algorithm and lasts across Apply calls, so the base
      // release does not reach it.
      bcIntPlusSharpenAlgo.Blurred.Release();
    }

    protected override void SetUiToState()
    {
      base.SetUiToState();
      // The header stays visible while calculating and is hidden only on failure. The combo
      // appears only after success, so the algorithm cannot be switched mid-calculation.
      labelHeader.Visible = State != AlgoPresenterState.Failed;
      comboBoxAlgo.Visible = State == AlgoPresenterState.Succeeded;
    }

    protected override IAlgo CurrentAlgo
    {
      get { return currentAlgo; }
    }

    #endregion

    #region Event Handing for this UI

    private void comboBoxAlgo_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The short code is stored, not the display name, and the constructor uses it to restore
      // this choice.
      Settings.Text[Settings.CompareType] = compareOptions[comboBoxAlgo.SelectedIndex];

      if (comboBoxAlgo.SelectedItem is IAlgo)
      {
        currentAlgo = (IAlgo)comboBoxAlgo.SelectedItem;
      }
      else
      {
        currentAlgo = null;
      }

      // State is set and Refresh is called before StartRecalculate, so the Calculating UI is
      // painted first.
      State = AlgoPresenterState.Calculating;
      if (RecalculateStarting != null)
      {
        RecalculateStarting(this);
      }
      Refresh();
      StartRecalculate();
    }

    #endregion

    #region Algorithms for Comparison

    private abstract class StandardAlgo : IAlgo
    {
      protected abstract InterpolationMode Tech { get; }

      protected abstract string Name { get; }

      public override string ToString()
      {
        return Name;
      }

      /// <summary>
      /// Scales sourceRect of source to fill all of target with the subclass's interpolation mode.
      /// The Graphics object is disposed after drawing.
      /// </summary>
      public virtual void Apply(Bitmap source, Bitmap target, Rectangle sourceRect)
      {
        using (Graphics graphics = Graphics.FromImage(target))
        {
          graphics.InterpolationMode = Tech;
          graphics.DrawImage
          (
            source,
            new RectangleF(0f, 0f, target.Width, target.Height),
            new RectangleF(sourceRect.X, sourceRect.Y, sourceRect.Width, sourceRect.Height),
            GraphicsUnit.Pixel
          );
        }
      }
    }

    private class PixelRepeatAlgo : StandardAlgo
    {
      protected override InterpolationMode Tech
      {
        get
        {
          return InterpolationMode.NearestNeighbor;
        }
      }

      protected override string Name
      {
        get
        {
          return "Pixel Repeat";
        }
      }
    }

    private class BLIntAlgo : StandardAlgo
    {
      protected override InterpolationMode Tech
      {
        get
        {
          return InterpolationMode.HighQualityBilinear;
        }
      }

      protected override string Name
      {
        get
        {
          return "Bilinear Interpolation";
        }
      }
    }

    private class BCIntAlgo : StandardAlgo
    {
      protected override InterpolationMode Tech
      {
        get
        {
          return InterpolationMode.HighQualityBicubic;
        }
      }

      protected override string Name
      {
        get
        {
          return "Bicubic Interpolation";
        }
      }
    }

    private class BCIntPlusSharpenAlgo : StandardAlgo
    {
      public readonly QImage Blurred = new QImage();

      protected override InterpolationMode Tech
      {
        get
        {
          return InterpolationMode.HighQualityBicubic;
        }
      }

      protected override string Name
      {
        get
        {
          return "Bicubic Interpolation and Sharpen";
        }
      }

      /// <summary>
      /// After a bicubic upscale, a blurred copy of the result is made and passed with target to
      /// Amplify.
      /// </summary>
      public override void Apply(Bitmap source, Bitmap target, Rectangle sourceRect)
      {
        base.Apply(source, target, sourceRect);
        Blurred.FromBitmap(target);

        // This is the horizontal scale factor. For example, a 200-pixel-wide sourceRect drawn into
        // an 800-pixel target gives sx = 4, so Blur.Process gets 2.0.
        double sx = (double)target.Width/sourceRect.Width;
        Blur.Process(Blurred, sx*0.5);

        const int multiply = 280;
        QImage.Amplify(target, Blurred, multiply);
      }
    }

    #endregion

    /// <summary>
    /// The order matches the combo items: pixel repeat, bilinear, bicubic, bicubic plus sharpen.
    /// </summary>
    private static readonly string[] compareOptions = new[]
      {
        "pr",  "l",  "c", "cs"
      };

    private BCIntPlusSharpenAlgo bcIntPlusSharpenAlgo;
    private IAlgo currentAlgo;
  }
}
