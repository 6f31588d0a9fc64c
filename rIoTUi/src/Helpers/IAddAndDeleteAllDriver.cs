namespace rIoTUi.Helpers
{
    /// <summary>
    /// Adds to, or clears everything from, the current selection.
    /// </summary>
    public interface IAddAndDeleteAllDriver<in T>
    {
        void AddToSelection(T _addToSelectionArg);
        void DeleteAllFromSelection(T _deleteAllSelectionArg);
    }
}
