using System.Windows.Forms;

namespace NewDemo
{
    public partial class PreviewPage : UserControl
    {
    }
}
