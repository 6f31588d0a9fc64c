using System.Windows.Forms;

namespace rIoTUi.Helpers
{
    /// <summary>
    /// Keeps tree nodes in step with objects; UpdateTreeView uses the old tag to find the node to
    /// retag and rename.
    /// </summary>
    public interface ITreeViewDriver<in T>
    {
        TreeNode AddToTreeView(T _objectToAddToTreeView);
        TreeNode UpdateTreeView(T _tagOfNode, T _oldTagOfNode, string _newText);
        bool RemoveFromTreeView(T _tagOfItemToRemove);
    }
}
