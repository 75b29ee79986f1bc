namespace NewDemo.Logging
{
  /// <summary>
  /// Where logged images go; Program.Main points it at the per-user application data folder.
  /// </summary>
  public static class ImageLogger
  {
    public static string OutputFolder { get; set; }
  }
}
