using System.Collections.Generic;
using System.Windows.Forms;

namespace rIoTUi.Helpers
{
    /// <summary>
    /// T is the selection, U the object each list row stands for; _isLeft tells which mouse button
    /// opened the menu.
    /// </summary>
    public interface ISelectionDriver<in T, in U>
    {
        void FilterMenuItems(T _selectionArg, bool _isLeft);
        void Selected(T _selectionArg);
        List<string> GetColumnHeaders(T _selectionArg);
        ListViewItem CreateLvi(U _objectToCreateLviFor);
    }
}
