using norraVio.UiDrivers.Wrappers;
using norraVio.Utility;
using rIoTShared;
using rIoTShared.RestApi;
using rIoTUi.Helpers;
using System.Collections.Generic;
using System.Windows.Forms;

namespace norraVio.UiDrivers
{
    public class RestMapTemplateHeaderUiDriver : UiDriver, ISelectionDriver<RestMapTemplateHeaderWrapper, RestMapTemplateBase>, ITreeViewDriver<RestMapTemplateBase>
    {
        private const string restMapTemplateUiNodeName = "restmaptemplate";

        #region Main
        public static RestMapTemplateHeaderUiDriver GRef { get; internal set; }
        public RestMapTemplateHeaderUiDriver(
            MenuItemHelper _menuItemHelper,
            TreeViewHelper _treeViewHelper,
            ListViewHelper _listViewHelper,
            UiDriver.RefreshUi _refreshUi,
            int _restEndpointImageIndex
            )
            : base(
                  _menuItemHelper,
                  _treeViewHelper,
                  _listViewHelper,
                  _refreshUi
                  )
        {
            RestMapTemplateHeaderWrapper rhw = new RestMapTemplateHeaderWrapper();

            // The header node must exist before templates are added, because AddToTreeView looks
            // it up by a newly created header wrapper tag. Its parent RootNode must already be set
            // by RootUiDriver.
            treeViewHelper.AddTreeNode(RootUiDriver.RootNode, rhw.UiNodeName, rhw.UiNodeText, rhw, _restEndpointImageIndex);

            // add each element in the Rest Map Template list
            foreach (string mapTemplate in RestGeneral.TemplateList)
            {
                AddToTreeView(RestGeneral.GetMapTemplate(mapTemplate));
            }

            // add Ui driver to global Ui driver dictionary for this type
            TypeToDriverHelper.AddSelectionUiDriver(typeof(RestMapTemplateHeaderWrapper), this);
            // Registered for RestMapTemplateBase, so tree updates for any template are sent to
            // this header driver.
            TypeToDriverHelper.AddTreeViewDriver(typeof(RestMapTemplateBase), this);

            GRef = this;
        }

        /// <summary>
        /// Filters menu items by the column item selected.
        /// </summary>
        /// <param name="_rmthw"></param>
        public void FilterMenuItems(RestMapTemplateHeaderWrapper _rmthw, bool _isLeft)
        {
            // disable all menu items
            menuItemHelper.DisableAndHideAllMenuItems();
        }

        /// <summary>
        /// Used to populate the list view and potentially also fill in the driven control when a tree node is selected.
        /// Lists each rest map template in the Rest Map Template list and all the names of the properties in each template.
        /// </summary>
        /// <param name="_selectionArg"></param>
        public void Selected(RestMapTemplateHeaderWrapper _selectionArg = null)
        {
            // set the list view to the correct column layout
            listViewHelper.SetColumnHeaders(GetColumnHeaders());

            // clear and repopulate the list view, adding columns for the name and all of the property names in each properties list
            List<ListViewItem> items = new List<ListViewItem>();

            // add each template as a row
            foreach (RestMapTemplateBase restMapTemplateBase in RestGeneral.GetMapTemplates())
            {
                items.Add(CreateLvi(restMapTemplateBase));
            }

            listViewHelper.SetItems(items.ToArray());
        }

        /// <summary>
        /// Returns a list of sting for the expected width of the list view control columns
        /// </summary>
        public List<string> GetColumnHeaders(RestMapTemplateHeaderWrapper _selectionArg = null)
        {
            // Two columns to match CreateLvi: the description as item text plus one subitem.
            return new List<string> { "Name", "Template Mapping List" };
        }

        /// <summary>
        /// Returns a list of strings that contains an array of attributes to display in the list view control for a given object wrapper
        /// </summary>
        public ListViewItem CreateLvi(RestMapTemplateBase _restMapTemplate)
        {
            ListViewItem lvi1 = new ListViewItem(_restMapTemplate.Description);

            // go through all rest map properties and get property names
            string mappingListText = string.Empty;

            foreach (RestMapProperty rmp in _restMapTemplate.MappingList)
            {
                mappingListText = mappingListText + rmp.Name + ", ";
            }

            // get rid of excess comma and space
            if (!string.IsNullOrEmpty(mappingListText))
            {
                // Trims the trailing ", ". For example, names "Temp" and "Hum" give "Temp, Hum, ",
                // which becomes "Temp, Hum". An empty mapping list stays empty.
                mappingListText = mappingListText.Substring(0, mappingListText.Length - 2);
            }

            lvi1.SubItems.Add(mappingListText);

            // set the item name and tag
            lvi1.Name = restMapTemplateUiNodeName;
            lvi1.Tag = _restMapTemplate;

            return lvi1;
        }

        public TreeNode AddToTreeView(RestMapTemplateBase _restMapTemplate)
        {
            try
            {
                TreeNode restMapTemplatesNode = treeViewHelper.GetTreeNodeByTag(new RestMapTemplateHeaderWrapper());

                // Template nodes take the header's image index. Any failure, including a missing
                // header, returns null.
                return treeViewHelper.AddTreeNode(restMapTemplatesNode, restMapTemplateUiNodeName, _restMapTemplate.Description, _restMapTemplate, restMapTemplatesNode.ImageIndex);
            }
            catch
            {
                return null;
            }
        }

        public TreeNode UpdateTreeView(RestMapTemplateBase _restMapTemplate, RestMapTemplateBase _oldRestMapTemplate, string _newText)
        {
            // The old tag is tried first; the new tag is the fallback for an edit where the old
            // object is null or is the same object.
            TreeNode restMapTemplateNode = treeViewHelper.GetTreeNodeByTag(_oldRestMapTemplate);

            if (restMapTemplateNode == null)
                restMapTemplateNode = treeViewHelper.GetTreeNodeByTag(_restMapTemplate);

            if (restMapTemplateNode == null)
                return null;

            // set new tag to edited text and refresh
            treeViewHelper.SetTreeNodeTag(restMapTemplateNode, _restMapTemplate);
            treeViewHelper.SetTreeNodeText(restMapTemplateNode, _newText);

            refreshUi(restMapTemplateNode);

            return restMapTemplateNode;
        }

        public bool RemoveFromTreeView(RestMapTemplateBase _restMapTemplate)
        {
            try
            {
                // remove rest map template tree node
                treeViewHelper.DeleteTreeNodeByTag(_restMapTemplate);

                // refresh
                refreshUi(null);

                return true;
            }
            catch
            {
                // Any exception during removal is reported as false rather than passed on.
                return false;
            }
        }
        #endregion

    }
}
