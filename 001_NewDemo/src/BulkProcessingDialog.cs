/*
 * Collects a source folder, an output folder or the choice to overwrite the sources, a sizing mode
 * and value, and an output format, stores them in Settings, and runs a BulkProcessor over the
 * folder on a background thread. Progress callbacks from the worker reach the UI thread through
 * BeginInvoke, and runDone is posted the same way after Run returns, so it comes after the last
 * progress update. setRunning switches the controls between idle and running. The running flag
 * also keeps the window from closing while a run is in progress.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace NewDemo
{
  /// <summary>
  /// Runs scale.exe over every file of a folder through BulkProcessor.
  /// </summary>
  public partial class BulkProcessingDialog : Form
  {
    /// <summary>
    /// The letters scale.exe reads as -S, -W and -H and after -F ('.' keeps the source format), in
    /// the order of the combo boxes' items.
    /// </summary>
    private static readonly string[] modeOptions = new[] { "s", "w", "h" };
    private static readonly string[] formatOptions = new[] { ".", "j", "t", "p" };

    /// <summary>
    /// A new processor is created on each Start click; showProgress, runDone and the Cancel button
    /// all read it afterwards.
    /// </summary>
    private BulkProcessor processor;
    private bool running;
    /// <summary>
    /// Records that the user asked to stop, so runDone can count the interrupted file and add "
    /// Cancelled." to the progress line.
    /// </summary>
    private bool cancelled;

    public BulkProcessingDialog()
    {
      InitializeComponent();

      textBoxSource.Text = Settings.Text[Settings.BulkSourceFolder];
      checkBoxOverwrite.Checked = Settings.Num[Settings.BulkOverwriteSource] != 0;
      textBoxOutput.Text = Settings.Text[Settings.BulkOutputFolder];
      // An unknown stored letter gives IndexOf -1, which Math.Max turns into the first item; for
      // example, a stored "x" selects scaling in percent.
      comboBoxMode.SelectedIndex = Math.Max(Array.IndexOf(modeOptions, Settings.Text[Settings.BulkSizingMode]), 0);
      // The stored number has to lie within the spin box's designer range of 1 to 40000.
      numericValue.Value = Settings.Num[Settings.BulkSizingValue];
      comboBoxFormat.SelectedIndex = Math.Max(Array.IndexOf(formatOptions, Settings.Text[Settings.BulkFormat]), 0);
      // Sets the idle state: only Cancel is disabled, plus the output controls when overwrite is
      // checked.
      setRunning(false);
    }

    private void setRunning(bool value)
    {
      running = value;
      textBoxSource.Enabled = !running;
      buttonBrowseSource.Enabled = !running;
      checkBoxOverwrite.Enabled = !running;
      // The output folder and format are unused when the sources are overwritten.
      textBoxOutput.Enabled = !running && !checkBoxOverwrite.Checked;
      buttonBrowseOutput.Enabled = !running && !checkBoxOverwrite.Checked;
      comboBoxFormat.Enabled = !running && !checkBoxOverwrite.Checked;
      comboBoxMode.Enabled = !running;
      numericValue.Enabled = !running;
      buttonStart.Enabled = !running;
      buttonCancel.Enabled = running;
      buttonClose.Enabled = !running;
    }

    /// <summary>
    /// Opens the folder picker at the box's current path and changes the box only on OK.
    /// </summary>
    private void browse(TextBox textBox)
    {
      folderBrowserDialog.SelectedPath = textBox.Text;
      if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
        textBox.Text = folderBrowserDialog.SelectedPath;
    }

    private void buttonBrowseSource_Click(object sender, EventArgs e)
    {
      browse(textBoxSource);
    }

    private void buttonBrowseOutput_Click(object sender, EventArgs e)
    {
      browse(textBoxOutput);
    }

    private void checkBoxOverwrite_CheckedChanged(object sender, EventArgs e)
    {
      // Re-applies the enabled states without changing the running flag.
      setRunning(running);
    }

    private void buttonStart_Click(object sender, EventArgs e)
    {
      // BulkProcessor's constructor would throw on a folder that is not there.
      if (!Directory.Exists(textBoxSource.Text))
      {
        MessageBox.Show("Please choose an existing source folder.", "A Sharper Scaling", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
      if (!checkBoxOverwrite.Checked && !Directory.Exists(textBoxOutput.Text))
      {
        MessageBox.Show("Please choose an existing output folder.", "A Sharper Scaling", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      // Settings are written only after both folder checks pass.
      Settings.Text[Settings.BulkSourceFolder] = textBoxSource.Text;
      Settings.Num[Settings.BulkOverwriteSource] = checkBoxOverwrite.Checked ? 1 : 0;
      Settings.Text[Settings.BulkOutputFolder] = textBoxOutput.Text;
      Settings.Text[Settings.BulkSizingMode] = modeOptions[comboBoxMode.SelectedIndex];
      Settings.Num[Settings.BulkSizingValue] = (int)numericValue.Value;
      Settings.Text[Settings.BulkFormat] = formatOptions[comboBoxFormat.SelectedIndex];

      // The mode and format go in as single letters and the spin value as its decimal text, for
      // example 'w' and "200".
      processor = new BulkProcessor(textBoxSource.Text, textBoxOutput.Text, checkBoxOverwrite.Checked,
        modeOptions[comboBoxMode.SelectedIndex][0], numericValue.Value.ToString(), formatOptions[comboBoxFormat.SelectedIndex][0]);
      cancelled = false;
      // Clears the previous run's report so runDone starts from an empty box.
      textBoxReport.Text = "";
      setRunning(true);

      Thread worker = new Thread(() =>
      {
        // The progress callback runs on the worker thread, so it only posts showProgress to the UI
        // thread.
        processor.Run(() => BeginInvoke(new Action(showProgress)));
        BeginInvoke(new Action(runDone));
      });
      // A background thread does not keep the process alive after the windows have closed.
      worker.IsBackground = true;
      worker.Start();
    }

    private void showProgress()
    {
      // Elapsed time while running is measured against the processor's CurrentTime.
      showProgress(processor.DoneCount, processor.CurrentTime - processor.StartTime, "");
    }

    private void showProgress(int done, TimeSpan elapsed, string end)
    {
      // The escaped colons make a TimeSpan of 75 seconds show as 00:01:15.
      labelProgress.Text = string.Format("{0} of {1} files done, {2} failed, {3:hh\\:mm\\:ss} elapsed.{4}",
        done, processor.TotalCount, processor.FailedCount, elapsed, end);
    }

    private void runDone()
    {
      setRunning(false);
      // DoneCount leaves out the file that was being processed when the run ended.
      showProgress(cancelled ? Math.Min(processor.DoneCount + 1, processor.TotalCount) : processor.TotalCount,
        DateTime.Now - processor.StartTime, cancelled ? " Cancelled." : "");
      // If the report is empty after a cancelled run, the box stays blank.
      if (processor.Report.Count > 0)
        textBoxReport.Lines = processor.Report.ToArray();
      else if (!cancelled)
        textBoxReport.Text = "Every file was done.";
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
      // Takes effect between files.
      cancelled = true;
      // processor is set here because Cancel is enabled only while a run is in progress, and a run
      // starts after the processor is built.
      processor.Cancel();
    }

    private void buttonClose_Click(object sender, EventArgs e)
    {
      // Goes through BulkProcessingDialog_FormClosing like any other close.
      Close();
    }

    private void BulkProcessingDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
      // The dialog stays open until a run has ended.
      e.Cancel = running;
    }
  }
}
