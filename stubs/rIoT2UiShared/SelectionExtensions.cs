// Stand-in for the selection extensions of the maker's rIoT2.UI.Shared library, which can't be
// had: only GetLastSelectedItemsTag, which rIoTUi's MainUiHelper calls.
using System;
using System.Windows.Forms;

namespace rIoT2.UI.Shared.Extensions
{
    public static class SelectionExtensions
    {
        /// <summary>
        /// The Tag of the selected tree node or list item; null for anything else.
        /// </summary>
        public static object GetLastSelectedItemsTag(this ICloneable _selectedItem)
        {
            return (_selectedItem as TreeNode)?.Tag ?? (_selectedItem as ListViewItem)?.Tag;
        }
    }
}
