using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using NewDemo.CommonControls;

namespace NewDemo
{
  /// <summary>
  /// Base of the presenters that compute a scaled result of the current job on a worker thread and
  /// show it.
  /// </summary>
  public abstract class AlgoPresenter : ImageViewer
  {
    public interface IAlgo
    {
      void Apply(Bitmap source, Bitmap target, Rectangle sourceRect);
    }

    public enum AlgoPresenterState { BeforeCalculation, Calculating, Succeeded, Failed }

    public event Action<AlgoPresenter> RecalculateDone;

    /// <summary>
    /// Set by Dispose; a calculation that finishes after it leaves the control alone.
    /// </summary>
    protected bool closed;

    private AlgoPresenterState state;
    public AlgoPresenterState State
    {
      get
      {
        return state;
      }
      set
      {
        state = value;
        SetUiToState();
      }
    }

    private Point targetViewCenter;
    /// <summary>
    /// The view's centre in target pixels.
    /// </summary>
    public Point TargetViewCenter
    {
      get
      {
        return targetViewCenter;
      }
      set
      {
        targetViewCenter = value;
        ViewCenter = value;
      }
    }

    /// <summary>
    /// The last result.
    /// </summary>
    public Bitmap TargetImage { get; private set; }

    protected abstract IAlgo CurrentAlgo { get; }

    protected virtual void SetUiToState()
    {
      bool calculating = state == AlgoPresenterState.Calculating;
      // Stopping the spinner repaints through Invoke, which needs a window handle.
      if (calculating || IsHandleCreated)
        Wait = calculating;
      Image = state == AlgoPresenterState.Succeeded ? TargetImage : null;
      Invalidate();
    }

    public virtual void ApplyCompareSetting()
    {
    }

    public virtual void Release()
    {
      Image = null;
      if (TargetImage != null)
      {
        TargetImage.Dispose();
        TargetImage = null;
      }
      Invalidate();
    }

    /// <summary>
    /// Computes the current algorithm's result of the job on a worker thread; without an input
    /// image or an algorithm it does nothing.
    /// </summary>
    public void StartRecalculate()
    {
      Bitmap source = Job.InputImage;
      IAlgo algo = CurrentAlgo;
      if (source == null || algo == null)
        return;

      State = AlgoPresenterState.Calculating;
      Rectangle selection = Job.Selection;
      Size targetSize = Job.TargetSize;
      Thread worker = new Thread(() =>
      {
        Bitmap target = null;
        try
        {
          // Job waits on this lock before it disposes the input image.
          lock (source)
          {
            target = new Bitmap(targetSize.Width, targetSize.Height, PixelFormat.Format24bppRgb);
            algo.Apply(source, target, selection);
          }
        }
        catch (Exception)
        {
          // For instance for want of memory: the result is Failed.
          if (target != null)
            target.Dispose();
          target = null;
        }
        if (!closed)
          BeginInvoke(new Action(() => recalculateDone(target)));
      });
      worker.IsBackground = true;
      worker.Start();
    }

    private void recalculateDone(Bitmap target)
    {
      if (closed)
        return;
      if (TargetImage != null)
        TargetImage.Dispose();
      TargetImage = target;
      State = target != null ? AlgoPresenterState.Succeeded : AlgoPresenterState.Failed;
      ViewCenter = targetViewCenter;
      if (RecalculateDone != null)
        RecalculateDone(this);
    }

    protected override void Dispose(bool disposing)
    {
      closed = true;
      base.Dispose(disposing);
    }
  }
}
