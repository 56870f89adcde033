// Stand-in for DevComponents DotNetBar, written from this project's calls: Office2007Form is a plain Form.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007Form : Form
    {
        public bool EnableGlass { get; set; } = true;
    }
}
