using System.Drawing;
using System.Windows.Forms;

namespace rIoTUi
{
    /// <summary>
    /// Error dialog whose message sits in a read-only text box, so long messages and stack traces
    /// can be scrolled and copied. Lists of one message a line pass false to keep lines unwrapped.
    /// </summary>
    public class ExtendedErrorForm : Form
    {
        public ExtendedErrorForm(string _errorMessage, bool _wordWrap = true)
        {
            Text = "Error";
            Size = new Size(640, 320);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;

            TextBox messageTextBox = new TextBox { Name = "messageTextBox", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = _wordWrap, Dock = DockStyle.Fill, Text = _errorMessage };
            Button okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { messageTextBox, okButton });
            AcceptButton = okButton;
            CancelButton = okButton;
        }
    }
}
