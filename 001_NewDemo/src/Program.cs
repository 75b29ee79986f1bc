using System;
using System.Windows.Forms;
using NewDemo.Logging;
using NewDemo;

namespace NewDemo
{
  static class Program
  {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
      // Points image logging at the per-user application data folder before the main form is
      // created.
      ImageLogger.OutputFolder = Application.UserAppDataPath;

      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new MainForm());
    }
  }
}
