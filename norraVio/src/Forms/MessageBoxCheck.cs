using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;

namespace norraVio.Forms
{
	/// <summary>
	/// A message box with a "don't ask again" check. Once checked, the answer is remembered under
	/// the given registry path and value name, and later calls return it without asking.
	/// </summary>
	public class MessageBoxCheck
	{
		public DialogResult Show(IWin32Window _owner, string _registryPath, string _valueName, DialogResult _defaultResult, string _checkText, string _text, string _title, MessageBoxButtons _buttons, MessageBoxIcon _icon)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(_registryPath))
			{
				object remembered = key.GetValue(_valueName);
				if (remembered != null)
				{
					return (DialogResult)(int)remembered;
				}

				using (Form form = new Form { Text = _title, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(420, 130) })
				{
					form.Controls.Add(new Label { Text = _text, Location = new Point(12, 12), Size = new Size(396, 60) });
					CheckBox checkBox = new CheckBox { Text = _checkText, Location = new Point(12, 96), AutoSize = true };
					form.Controls.Add(checkBox);
					bool yesNo = _buttons == MessageBoxButtons.YesNo;
					Button first = new Button { Text = yesNo ? "Yes" : "OK", DialogResult = yesNo ? DialogResult.Yes : DialogResult.OK, Location = new Point(252, 92) };
					Button second = new Button { Text = yesNo ? "No" : "Cancel", DialogResult = yesNo ? DialogResult.No : DialogResult.Cancel, Location = new Point(333, 92) };
					form.Controls.AddRange(new Control[] { first, second });
					form.AcceptButton = first;
					form.CancelButton = second;
					DialogResult result = form.ShowDialog(_owner);
					if (result == DialogResult.None || result == DialogResult.Cancel && yesNo)
					{
						result = _defaultResult;
					}
					if (checkBox.Checked)
					{
						key.SetValue(_valueName, (int)result);
					}
					return result;
				}
			}
		}
	}
}
