using rIoTShared;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace rIoTUi.Helpers
{
    /// <summary>
    /// Wraps one TreeView so callers on any thread can fill, search and prune it; UI changes are
    /// marshalled to the thread that owns parentForm.
    /// </summary>
    public class TreeViewHelper
    {
        TreeView treeView = null;
        MainUiHelper mainUiHelper = null;
        Form parentForm = null;

        public TreeViewHelper(TreeView _treeView, MainUiHelper _mainUiHelper, Form _parentForm)
        {
            treeView = _treeView;
            mainUiHelper = _mainUiHelper;
            parentForm = _parentForm;

            UtilityMethods.DoubleBuffer(treeView);

            // Clicking a node selects it first, so a right-click acts on the clicked node rather
            // than the previously selected one.
            treeView.NodeMouseClick += treeView_NodeMouseClick;
            treeView.AfterSelect += treeView_AfterSelect;
            treeView.AfterCollapse += treeView_AfterCollapse;
        }

        #region Event Handlers

        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            treeView.SelectedNode = e.Node;
        }

        /// <summary>
        /// Every selection change, including ones made in code, is handed to the main screen.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            mainUiHelper.ItemSelected = e.Node;
            mainUiHelper.TreeViewSelectedLogic();
        }

        /// <summary>
        /// Collapsing a node also collapses its children; any failure while collapsing is
        /// swallowed.
        /// </summary>
        private void treeView_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            try { e.Node.Collapse(false); } catch { }
        }

        #endregion

        #region Control Methods

        /// <summary>
        /// BeginUpdate and EndUpdate must be called in pairs; nodes added between them are drawn
        /// once at the end.
        /// </summary>
        public void BeginUpdate()
        {
            UtilityMethods.InvokeIfRequired(parentForm, (MethodInvoker)(() => { treeView.BeginUpdate(); }));
        }

        public void EndUpdate()
        {
            UtilityMethods.InvokeIfRequired(parentForm, (MethodInvoker)(() => { treeView.EndUpdate(); }));
        }

        public void SetTreeNodeText(TreeNode _treeNode, string _text)
        {
            UtilityMethods.InvokeIfRequired(parentForm, (MethodInvoker)(() => { _treeNode.Text = _text; }));
        }

        public void SetTreeNodeTag(TreeNode _treeNode, object _tag)
        {
            UtilityMethods.InvokeIfRequired(parentForm, (MethodInvoker)(() => { _treeNode.Tag = _tag; }));
        }

        /// <summary>
        /// Assigning a sorter re-sorts the whole tree and keeps later additions in order, comparing
        /// node Text.
        /// </summary>
        public void SortTreeView()
        {
            //We want the items arranged by name:
            var Comparer = OrderedComparer.Create<TreeNode>(new IComparer<TreeNode>[]
                { ProjectionComparer.Create<TreeNode, string>(tn => tn.Text) });

            treeView.TreeViewNodeSorter = (IComparer)Comparer;
        }

        /// <summary>
        /// Not marshalled, so this must be called on the UI thread.
        /// </summary>
        public void ClearTreeView()
        {
            treeView.Nodes.Clear();
        }

        // will create a tree node that is a root level element
        public TreeNode AddRootLevelTreeNode(string _childKey, string _childText, object _tag, int _imageIndex = -1)
        {
            // Invoke blocks until the node exists on the UI thread, so the caller always gets the
            // created node back.
            if (parentForm.InvokeRequired)
            {
                return (TreeNode)parentForm.Invoke((System.Func<TreeNode>)(() =>
                    CreateRootTreeNode(_childKey, _childText, _tag, _imageIndex)
                ));
            }
            else
                return CreateRootTreeNode(_childKey, _childText, _tag, _imageIndex);
        }

        // will create a tree node below the given parent node
        public TreeNode AddTreeNode(TreeNode _parentNode, string _childKey, string _childText, object _tag, int _imageIndex = -1)
        {
            if (parentForm.InvokeRequired)
            {
                return (TreeNode)parentForm.Invoke((System.Func<TreeNode>)(() =>
                    CreateTreeNode(_parentNode, _childKey, _childText, _tag, _imageIndex)
                ));
            }
            else
                return CreateTreeNode(_parentNode, _childKey, _childText, _tag, _imageIndex);
        }

        /// <summary>
        /// The key becomes the node Name, which GetTreeNodeByName searches on; an image index of -1
        /// leaves the tree's default image.
        /// </summary>
        private TreeNode CreateRootTreeNode(string _childKey, string _childText, object _tag, int _imageIndex)
        {
            TreeNode newNode = treeView.Nodes.Add(_childKey, _childText);
            newNode.Tag = _tag;
            newNode.ImageIndex = _imageIndex;
            newNode.SelectedImageIndex = _imageIndex;

            return newNode;
        }

        private TreeNode CreateTreeNode(TreeNode _parentNode, string _childKey, string _childText, object _tag, int _imageIndex)
        {
            TreeNode newNode = _parentNode.Nodes.Add(_childKey, _childText);
            newNode.Tag = _tag;
            newNode.ImageIndex = _imageIndex;
            newNode.SelectedImageIndex = _imageIndex;

            return newNode;
        }

        public void DeleteTreeNode(TreeNode _treeNode)
        {
            UtilityMethods.InvokeIfRequired(parentForm, (MethodInvoker)(() => { _treeNode.Remove(); }));
        }

        /// <summary>
        /// Walks every level and returns the first node whose Tag equals the argument, or null; not
        /// marshalled, so read on the UI thread.
        /// </summary>
        public TreeNode GetTreeNodeByTag(object _treeNodeTag)
        {
            return treeView.GetAllNodes().Where(x => x.Tag != null && x.Tag.Equals(_treeNodeTag)).FirstOrDefault();
        }

        /// <summary>
        /// Searches only the given collection, not its descendants.
        /// </summary>
        public TreeNode GetTreeNodeByTag(object _treeNodeTag, TreeNodeCollection _nodesToSearch)
        {
            return _nodesToSearch.Cast<TreeNode>().Where(x => x.Tag != null && x.Tag.Equals(_treeNodeTag)).FirstOrDefault();
        }

        /// <summary>
        /// Matches the node key, searching every level; null when nothing matches.
        /// </summary>
        public TreeNode GetTreeNodeByName(string _treeNodeName)
        {
            TreeNode[] nodes = treeView.Nodes.Find(_treeNodeName, true);
            if (nodes.Length > 0)
                return nodes[0];

            return null;
        }

        public void DeleteTreeNodeByTag(object _treeNodeTag)
        {
            UtilityMethods.InvokeIfRequired(parentForm, (MethodInvoker)(delegate
            {
                var nodeToDelete =
                    treeView.GetAllNodes().Where(x => x.Tag != null && x.Tag.Equals(_treeNodeTag)).FirstOrDefault();

                if (nodeToDelete != null)
                {
                    // Selection moves to the next sibling, otherwise the parent, before removal,
                    // so the main screen never keeps a deleted node selected.
                    if (nodeToDelete.NextNode != null)
                        treeView.SelectedNode = nodeToDelete.NextNode;
                    else if (nodeToDelete.Parent != null)
                        treeView.SelectedNode = nodeToDelete.Parent;

                    nodeToDelete.Remove();
                }
            }));
        }

        #endregion
    }
}
