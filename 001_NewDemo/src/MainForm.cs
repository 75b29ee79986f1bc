/*
 * Acts as the main window and registers itself as Workspace.MainUi. The ActivePage setter switches
 * the setup page, preview page and info label between each other. Bulk processing runs in a modal
 * dialog while the window is hidden. Settings are saved to the registry when the window closes.
 */
using System.Windows.Forms;

namespace NewDemo
{
  public partial class MainForm : Form, Workspace.IMainUi
  {
    public MainForm()
    {
      InitializeComponent();

      Workspace.MainUi = this;

      ActivePage = Workspace.Page.Info;
    }

    public void ReleaseAll()
    {
      setupPage.Release();
      previewPage.Release();
    }

    public Workspace.Page ActivePage
    {
      get
      {
        return activePage;
      }
      set
      {
        // Setting the page that is already active does nothing.
        if (value != activePage)
        {
          activePage = value;

          if (activePage == Workspace.Page.Info)
          {
            previewPage.Visible = false;
            // On the Info page, the info text is shown only when the Compare setting is nonzero.
            labelInfo.Visible = Settings.Num[Settings.Compare] != 0;
            setupPage.Visible = true;
          }
          else if (activePage == Workspace.Page.Setup)
          {
            labelInfo.Visible = false;
            previewPage.Visible = false;
            setupPage.Visible = true;
          }
          else
          {
            labelInfo.Visible = false;
            setupPage.Visible = false;
            previewPage.Visible = true;
          }
        }
      }
    }

    public void StartBulkProcessing()
    {
      // The main window stays hidden until the modal dialog closes. It is then shown again and
      // brought to the front.
      Hide();
      using (BulkProcessingDialog dialog = new BulkProcessingDialog())
        dialog.ShowDialog();
      Show();
      BringToFront();
    }

    private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      Settings.SaveToRegistry();
    }

    private Workspace.Page activePage;
  }
}
