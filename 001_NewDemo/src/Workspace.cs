/*
 * Holds the process-wide main UI behind IMainUi. ReleaseAll calls MainUi first and Job second, so
 * MainUi must be assigned before ReleaseAll runs.
 */
namespace NewDemo
{

  public static class Workspace
  {
    public static IMainUi MainUi;


    public interface IMainUi
    {
      void StartBulkProcessing();
      Page ActivePage{get;set;}
      void ReleaseAll();
    }
    public enum Page
    {
      None,
      Info,
      Setup,
      Preview
    }

    ///<summary>Release unmanaged objects</summary>
    public static void ReleaseAll()
    {
      MainUi.ReleaseAll();
      Job.ReleaseAll();
    }
  }
}
