using System.Windows.Forms;

namespace NoFlickerTableLayoutPanel
{
    /// <summary>
    /// A double-buffered TableLayoutPanel, so pages that add and remove many rows do not flicker.
    /// </summary>
    public class NoFlickerTableLayoutPanel : TableLayoutPanel
    {
        public NoFlickerTableLayoutPanel()
        {
            DoubleBuffered = true;
        }
    }
}
