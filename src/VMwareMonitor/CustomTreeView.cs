using System.Windows.Forms;

namespace VirtualMonitor
{
    /// <summary>
    /// The servers' tree: double buffered, as it is redrawn at every update.
    /// </summary>
    public class CustomTreeView : TreeView
    {
        public CustomTreeView()
        {
            DoubleBuffered = true;
        }
    }
}
