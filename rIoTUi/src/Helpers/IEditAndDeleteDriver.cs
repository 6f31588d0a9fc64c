namespace rIoTUi.Helpers
{
    /// <summary>
    /// Edits or deletes exactly the object passed in.
    /// </summary>
    public interface IEditAndDeleteDriver<in T>
    {
        void EditSelection(T _objectToEdit);
        void DeleteSelection(T _objectToDelete);
    }
}
