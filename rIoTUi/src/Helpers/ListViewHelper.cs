/*
 * Wraps one WinForms ListView for the rest of the UI. The constructor turns on double buffering,
 * owner-draws the column headers in light gray with black text, and sends mouse clicks into the
 * shared MainUiHelper selection state. Most methods that touch the control run their work through
 * parentForm.InvokeIfRequired. Bulk changes are bracketed with BeginUpdate/EndUpdate, which nest
 * in ListView: the inner pair inside AutoResizeColumnHeaders does not resume drawing before the
 * outer caller's EndUpdate. Rows are matched for updates by their Name key, and copying builds
 * tab-separated text from the selected rows.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;


using rIoT2.UI.Shared.Extensions;

#endregion

namespace rIoTUi.Helpers
{
    public class ListViewHelper
    {
        #region Member Variables

        /// <summary>
        /// The control this helper drives. It is also passed by ref to ColorListViewHeader, which
        /// only attaches handlers and never reassigns it.
        /// </summary>
        ListView listView;

        /// <summary>
        /// Shared selection state; it receives the clicked item on each mouse down.
        /// </summary>
        MainUiHelper mainUiHelper;

        /// <summary>
        /// Form used as the target of InvokeIfRequired for control access.
        /// </summary>
        Form parentForm;

        #endregion

        #region Constructor

        public ListViewHelper(ListView _listView, MainUiHelper _mainUiHelper, Form _parentForm)
        {
            listView = _listView;
            mainUiHelper = _mainUiHelper;
            parentForm = _parentForm;

            listView.DoubleBuffer();

            // Subscribed once per helper, so two helpers built on the same list would run the
            // selection logic twice per click.
            listView.MouseDown += new MouseEventHandler(listView_MouseDown);

            // The handler captures these colours. A later call to ColorListViewHeader adds a
            // second header handler instead of replacing this one.
            ColorListViewHeader(ref listView, System.Drawing.Color.LightGray, System.Drawing.Color.Black);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Fires for any mouse button. HitTest gives no item for a click on empty space;
        /// ItemSelected then keeps the previous item, and ListViewSelectedLogic still runs for it.
        /// </summary>
        void listView_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewItem item = listView.HitTest(e.Location).Item;
            if (item != null) { mainUiHelper.ItemSelected = item; }

            mainUiHelper.ListViewSelectedLogic();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the control's live collection, so changes made through it affect the list
        /// directly.
        /// </summary>
        public ListView.ColumnHeaderCollection GetColumns()
        {
            return listView.Columns;
        }

        public ListView.ListViewItemCollection GetListViewItems()
        {
            return listView.Items;
        }

        public void ClearColumnsAndItems()
        {
            parentForm.InvokeIfRequired(() =>
            {
                listView.Columns.Clear();
                listView.Items.Clear();
            });
        }

        public int GetItemsCount()
        {
            int count = 0;
            // count stays 0 unless the delegate has already run by the time InvokeIfRequired
            // returns.
            parentForm.InvokeIfRequired(() => { count = listView.Items.Count; });
            return count;
        }

        /// <summary>
        /// Replaces all columns with one per string, in list order; duplicate strings give
        /// duplicate columns. The new columns are added in a single AddRange and then sized.
        /// </summary>
        public void SetColumnHeaders(List<string> _columnHeaders)
        {
            parentForm.InvokeIfRequired
            (
                delegate
                {
                    BeginUpdate();
                    listView.Columns.Clear();

                    List<ColumnHeader> columns = new List<ColumnHeader>();

                    foreach (string columnHeader in _columnHeaders)
                    {
                        ColumnHeader newColumn = new ColumnHeader();

                        newColumn.Text = columnHeader;

                        columns.Add(newColumn);
                    }

                    listView.Columns.AddRange(columns.ToArray());

                    AutoResizeColumnHeaders();

                    EndUpdate();
                }
            );
        }

        /// <summary>
        /// Width -2 makes WinForms size each column to its heading text, and the last column
        /// stretches to fill the remaining width; -1 would size columns to their content instead.
        /// </summary>
        public void AutoResizeColumnHeaders()
        {
            parentForm.InvokeIfRequired(() =>
            {
                BeginUpdate();
                foreach (ColumnHeader columnHeader in listView.Columns)
                { columnHeader.Width = -2; }
                EndUpdate();
            });
        }

        /// <summary>
        /// Must be paired with EndUpdate; the control repaints only once the matching EndUpdate has
        /// run.
        /// </summary>
        public void BeginUpdate()
        {
            parentForm.InvokeIfRequired(() => { listView.BeginUpdate(); });
        }

        public void EndUpdate()
        {
            parentForm.InvokeIfRequired(() => { listView.EndUpdate(); });
        }

        public void AddItem(ListViewItem _listViewItem)
        {
            parentForm.InvokeIfRequired(() => { listView.Items.Add(_listViewItem); });
        }

        /// <summary>
        /// _index must lie between 0 and Count; the collection throws for other values.
        /// </summary>
        public void InsertItem(int _index, ListViewItem _listViewItem)
        {
            parentForm.InvokeIfRequired(() => listView.Items.Insert(_index, _listViewItem));
        }

        public void SetItems(List<ListViewItem> _listViewItems)
        {
            SetItems(_listViewItems.ToArray());
        }

        /// <summary>
        /// Replaces all rows. Sorting is set to Ascending before the add, so rows end up ordered by
        /// item Text whatever the array order and whatever order SetSortOrder set earlier.
        /// </summary>
        public void SetItems(ListViewItem[] _listViewItems)
        {
            parentForm.InvokeIfRequired
            (
                delegate
                {
                    BeginUpdate();
                    listView.Sorting = SortOrder.Ascending;
                    listView.Items.Clear();
                    listView.Items.AddRange(_listViewItems);
                    AutoResizeColumnHeaders();
                    EndUpdate();
                }
            );
        }

        public void UpdateItems(List<ListViewItem> _listViewItems)
        {
            UpdateItems(_listViewItems.ToArray());
        }

        /// <summary>
        /// Refreshes the text of rows already in the list, matched by Name. Incoming items whose
        /// Name is absent are skipped, not added. A matched row keeps its position, colours and
        /// Tag.
        /// </summary>
        public void UpdateItems(ListViewItem[] _listViewItems)
        {
            parentForm.InvokeIfRequired
            (
                delegate
                {
                    BeginUpdate();

                    foreach (ListViewItem item in _listViewItems)
                    {
                        // Items.Find matches on the Name key; when names repeat, only the first
                        // match is updated.
                        ListViewItem currentItem = listView.Items.Find(item.Name, false).FirstOrDefault();

                        if (currentItem != null)
                        {
                            currentItem.Text = item.Text;
                            // The loop is bounded by the existing row's subitem count, so each
                            // incoming item needs at least that many subitems. SubItems[0] is the
                            // row's own text, so Text is written a second time here.
                            for (int i = 0; i < currentItem.SubItems.Count; i++)
                            {
                                currentItem.SubItems[i].Text = item.SubItems[i].Text;
                            }
                        }
                    }

                    EndUpdate();
                }
            );
        }

        public void RemoveAt(int _index)
        {
            // Indexes at or past Count are ignored instead of throwing.
            parentForm.InvokeIfRequired(() => { if (listView.Items.Count > _index) { listView.Items.RemoveAt(_index); } });
        }

        /// <summary>
        /// Returns false with a message only when the prefix is null or empty; otherwise the text
        /// goes to the clipboard and the method returns true.
        /// </summary>
        public virtual bool CopyAllLviToClipboard(string _columnPrefix, List<string> _columnHeaders, out string _errorMessage)
        {
            _errorMessage = null;

            if (String.IsNullOrEmpty(_columnPrefix))
            {
                _errorMessage = "Column prefix must not be null.";
                return false;
            }

            StringBuilder clipboardData = new StringBuilder();

            foreach (ColumnHeader header in listView.Columns)
            {
                // Every column gets the prefix. For example, prefix "Dev" with columns Name and Id
                // gives "Dev::Name\tDev::Id\t", so each line keeps a trailing tab before the CRLF.
                string formattedData = $"{_columnPrefix}::{header.Text}\t";

                clipboardData.Append(formattedData);
            }

            clipboardData.Append("\r\n");

            // Only selected rows are written; with nothing selected, the result is the header line
            // alone.
            foreach (ListViewItem item in listView.Items)
            {
                if (item.Selected)
                {
                    // SubItems holds the row's own text as its first entry, so each line starts
                    // with the item Text.
                    foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
                    {
                        // Whitespace-only cells become empty: cells "A" and "  " give "A\t\t".
                        if (subItem.Text.Trim() == String.Empty)
                        {
                            clipboardData.Append("\t");
                        }
                        else
                        {
                            clipboardData.Append(subItem.Text + "\t");
                        }
                    }

                    clipboardData.Append("\r\n");
                }
            }

            var dataObject = new DataObject();
            dataObject.SetText(clipboardData.ToString());
            ClipboardUtility.SetClipboardDataObject(dataObject, true);

            return true;
        }

        /// <summary>
        /// Affects only the current rows; rows added later keep their own BackColor.
        /// </summary>
        public void SetBackColorOfAllItems(System.Drawing.Color _backColor)
        {
            parentForm.InvokeIfRequired
            (
                delegate
                {
                    BeginUpdate();
                    foreach (ListViewItem lvi in listView.Items)
                    { lvi.BackColor = _backColor; }
                    EndUpdate();
                }
            );
        }

        public void SetSortOrder(System.Windows.Forms.SortOrder _sortOrder)
        {
            parentForm.InvokeIfRequired(() => { listView.Sorting = _sortOrder; });
        }

        public void ClearItems()
        {
            parentForm.InvokeIfRequired(() => { listView.Items.Clear(); });
        }

        /// <summary>
        /// OwnerDraw makes the control raise the draw events below. HeaderDraw paints each header,
        /// and BodyDraw hands item drawing back to the system, so only the headers are
        /// custom-painted.
        /// </summary>
        public void ColorListViewHeader(ref ListView list, System.Drawing.Color backColor, System.Drawing.Color foreColor)
        {
            // Set the ownerdraw property to true for the listView control.
            list.OwnerDraw = true;

            // This event is raised when the 
            // ColumnHeader needs to be drawn.
            list.DrawColumnHeader += (sender, e) => HeaderDraw(sender, e, backColor, foreColor);

            // This event is raised when a subItem needs
            // to be drawn.
            list.DrawItem += BodyDraw;
        }

        /// <summary>
        /// Fills the header bounds, then draws the text from the top-left of those bounds with no
        /// StringFormat, so header text alignment settings are not applied.
        /// </summary>
        void HeaderDraw(object sender, DrawListViewColumnHeaderEventArgs e, System.Drawing.Color backColor, System.Drawing.Color foreColor)
        {
            // Draw the headder
            e.Graphics.FillRectangle(new System.Drawing.SolidBrush(backColor), e.Bounds);

            // Draw label
            e.Graphics.DrawString(e.Header.Text, e.Font, new System.Drawing.SolidBrush(foreColor), e.Bounds);
        }

        void BodyDraw(object sender, DrawListViewItemEventArgs e)
        {
            // Allow the default behavior
            e.DrawDefault = true;
        }

        #endregion
    }
}
