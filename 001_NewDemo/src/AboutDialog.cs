/*
 * Shows the About box by building its designer-laid controls.
 */
using System.Windows.Forms;

namespace NewDemo
{
  public partial class AboutDialog : Form
  {
    public AboutDialog()
    {
      InitializeComponent();
    }
  }
}
