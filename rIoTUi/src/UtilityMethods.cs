using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace rIoTUi
{
    /// <summary>
    /// Helpers shared by the forms, also called as extension methods on controls.
    /// </summary>
    public static class UtilityMethods
    {
        #region Threading

        /// <summary>
        /// Runs the action on the control's UI thread and waits for it; inline when already there.
        /// </summary>
        public static void InvokeIfRequired(this Control _control, MethodInvoker _action)
        {
            if (_control.InvokeRequired) { _control.Invoke(_action); }
            else { _action(); }
        }

        /// <summary>
        /// Posts the action to the control's UI thread without waiting; inline when already there.
        /// </summary>
        public static void BeginInvokeIfRequired(this Control _control, MethodInvoker _action)
        {
            if (_control.InvokeRequired) { _control.BeginInvoke(_action); }
            else { _action(); }
        }

        #endregion

        #region Controls

        /// <summary>
        /// Turns on the protected DoubleBuffered property, which controls such as ListView and
        /// TreeView do not expose.
        /// </summary>
        public static void DoubleBuffer(this Control _control)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_control, true, null);
        }

        /// <summary>
        /// Width that fits the widest item, plus the scroll bar when the list scrolls; never less
        /// than the combo box itself.
        /// </summary>
        public static int DropDownWidth(ComboBox _comboBox)
        {
            int width = _comboBox.Width;
            foreach (object item in _comboBox.Items)
            {
                width = Math.Max(width, TextRenderer.MeasureText(_comboBox.GetItemText(item), _comboBox.Font).Width);
            }

            return width + (_comboBox.Items.Count > _comboBox.MaxDropDownItems ? SystemInformation.VerticalScrollBarWidth : 0);
        }

        /// <summary>
        /// Removes the row's controls and row style and moves the rows below it up by one. Hidden
        /// controls count too, as rows are read from the cell each control was added to.
        /// </summary>
        public static void RemoveTableLayoutRow(this TableLayoutPanel _panel, int _rowIndex)
        {
            foreach (Control control in _panel.Controls.Cast<Control>().ToList())
            {
                int row = _panel.GetRow(control);
                if (row == _rowIndex) { _panel.Controls.Remove(control); }
                else if (row > _rowIndex) { _panel.SetRow(control, row - 1); }
            }

            if (_panel.RowStyles.Count > _rowIndex) { _panel.RowStyles.RemoveAt(_rowIndex); }
            if (_panel.RowCount > 0) { _panel.RowCount--; }
        }

        /// <summary>
        /// Every node of the tree at every level, parents before their children.
        /// </summary>
        public static IEnumerable<TreeNode> GetAllNodes(this TreeView _treeView)
        {
            return GetAllNodes(_treeView.Nodes);
        }

        static IEnumerable<TreeNode> GetAllNodes(TreeNodeCollection _nodes)
        {
            return _nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(GetAllNodes(node.Nodes)));
        }

        #endregion

        #region Prompts

        public static bool OverwriteExisting()
        {
            return MessageBox.Show("A definition with the same name already exists. Do you want to overwrite it?", "Overwrite Existing", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        public static bool OverwriteAllExisting(int _existingCount)
        {
            return MessageBox.Show($"{_existingCount} definitions with the same names already exist. Do you want to overwrite all of them?", "Overwrite All Existing", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        #endregion

        #region Text And Network

        /// <summary>
        /// "GreaterThanAThreshold" gives "Greater Than A Threshold", or "greater than a threshold"
        /// when _lowerCase is true.
        /// </summary>
        public static string SplitCamelCase(string _text, bool _lowerCase)
        {
            string split = Regex.Replace(_text, "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ");
            return _lowerCase ? split.ToLower() : split;
        }

        public static bool IsValidEmail(string _email)
        {
            try
            {
                return new System.Net.Mail.MailAddress(_email).Address == _email;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The IPv4 addresses of this machine's network interfaces that are up.
        /// </summary>
        public static IPAddress[] GetAllLocalIPv4()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(ni => ni.OperationalStatus == OperationalStatus.Up)
                .SelectMany(ni => ni.GetIPProperties().UnicastAddresses)
                .Select(ua => ua.Address)
                .Where(address => address.AddressFamily == AddressFamily.InterNetwork)
                .ToArray();
        }

        #endregion
    }
}
