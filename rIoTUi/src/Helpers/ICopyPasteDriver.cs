using System.Collections.Generic;

namespace rIoTUi.Helpers
{
    /// <summary>
    /// On false, the out message says why the copy or paste failed.
    /// </summary>
    public interface ICopyPasteDriver<in T>
    {
        bool CopyLviToClipboard(T _parentSelected, out string _errorMessage);
        string GetColumnPrefix(T _itemSelected);
        bool PasteAndCreate(T _parentSelected, string _textToCreateObjectWith, out string _errorMessage);
        List<string> GetColumnHeaders(T _selectionArg);
    }
}
