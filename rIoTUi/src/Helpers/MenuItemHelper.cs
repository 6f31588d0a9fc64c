/*
 * Shows, hides, enables and relabels the items of an optional context menu and an optional tool
 * strip. Each item is addressed by the integer value of a MenuOption, so both strips must hold
 * their items in enum order. DisableAndHideAllMenuItems hides every context menu item and disables
 * every tool strip item. FilterMenuItems then turns on only the listed options, so calling it
 * after that reset leaves just those usable. Paste is enabled only after a clipboard check reports
 * back.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace rIoTUi.Helpers
{
    public class MenuItemHelper
    {
        private ContextMenuStrip contextMenuStrip;
        private ToolStrip toolStrip;
        private Form parentForm;

        public MenuItemHelper(ContextMenuStrip _contextMenuStrip, ToolStrip _toolStrip, Form _parentForm)
        {
            contextMenuStrip = _contextMenuStrip;
            toolStrip = _toolStrip;
            parentForm = _parentForm;
        }

        public void DisableAndHideAllMenuItems()
        {
            UtilityMethods.InvokeIfRequired(parentForm, new MethodInvoker(() =>
            {
                // Either strip may be null; each is skipped when absent.
                if (contextMenuStrip != null)
                {
                    foreach (ToolStripItem menuItem in contextMenuStrip.Items)
                    {
                        menuItem.Visible = false;
                    }
                }

                if (toolStrip != null)
                {
                    foreach (ToolStripItem menuItem in toolStrip.Items)
                    {
                        // Tool strip items are disabled but keep their visibility.
                        menuItem.Enabled = false;
                    }
                }
            }));
        }

        public void FilterMenuItems(List<MenuOption> _menuOptionsToEnableAndDisplay, List<MenuOption> _menuOptionsToDisable, bool _isLeft)
        {
            // Labels are still rewritten with empty suffixes, since the verb alone keeps the text
            // non-empty, e.g. "Add ".
            FilterMenuItems(string.Empty, string.Empty, _menuOptionsToEnableAndDisplay, _menuOptionsToDisable, _isLeft);
        }

        public void FilterMenuItems(string _addSuffix, string _editAndDeleteSuffix, List<MenuOption> _menuOptionsToEnableAndDisplay, List<MenuOption> _menuOptionsToDisable, bool _isLeft)
        {
            UtilityMethods.BeginInvokeIfRequired(parentForm, new MethodInvoker(() =>
            {
                // This plural is used only by DeleteAll: "device" becomes "devices", and
                // "category" becomes "categorys" then "categories". The replacement is
                // case-sensitive.
                string pluralized = _addSuffix + "s";
                pluralized = pluralized.Replace("categorys", "categories");

                foreach (MenuOption menuOption in _menuOptionsToEnableAndDisplay)
                {
                    // Options without a case here keep an empty text, so their existing label is
                    // left unchanged.
                    string text = string.Empty;
                    switch (menuOption)
                    {
                        case MenuOption.Add:
                            text = "Add " + _addSuffix;
                            break;
                        case MenuOption.Edit:
                            text = "Edit " + _editAndDeleteSuffix;
                            break;
                        case MenuOption.Delete:
                            text = "Delete " + _editAndDeleteSuffix;
                            break;
                        case MenuOption.DeleteAll:
                            text = "Delete all " + pluralized;
                            break;
                        case MenuOption.Clone:
                            text = "Clone " + _editAndDeleteSuffix;
                            break;
                    }

                    if (contextMenuStrip != null)
                    {
                        contextMenuStrip.Items[(int)menuOption].Visible = true;
                        // An option listed in both lists is shown but disabled.
                        contextMenuStrip.Items[(int)menuOption].Enabled = (!_menuOptionsToDisable.Contains(menuOption));
                        if (!string.IsNullOrEmpty(text))
                        {
                            contextMenuStrip.Items[(int)menuOption].Text = text;
                        }
                    }

                    if (toolStrip != null)
                    {
                        // Tool strip visibility is not touched here, only the enabled state and
                        // the label.
                        toolStrip.Items[(int)menuOption].Enabled = (!_menuOptionsToDisable.Contains(menuOption));
                        if (!string.IsNullOrEmpty(text))
                        {
                            toolStrip.Items[(int)menuOption].Text = text;
                        }
                    }
                }

                // Copy and Paste are offered only when _isLeft is false, on the context menu if
                // there is one.
                if (!_isLeft && contextMenuStrip != null)
                {
                    contextMenuStrip.Items[(int)MenuOption.CopyToClipboard].Visible = true;
                    contextMenuStrip.Items[(int)MenuOption.PasteFromClipboard].Visible = true;

                    // The callback's result goes through BeginInvokeIfRequired with parentForm
                    // before Paste's Enabled is set; until it runs, Paste keeps whatever enabled
                    // state it had.
                    ClipboardUtility.ClipboardContainsData((bool containsCsvData) =>
                    {
                        UtilityMethods.BeginInvokeIfRequired(parentForm, new MethodInvoker(() =>
                        {
                            contextMenuStrip.Items[(int)MenuOption.PasteFromClipboard].Enabled = containsCsvData;
                        }));
                    });
                }
            }));
        }
    }
}
