/*
 * Keeps up to 1000 events as ListViewItems in a private master list, newest first, and rebuilds
 * the visible ListView from that list whenever events arrive or the type filter changes. NewEvent
 * and NewEvents build the items and insert them under a lock on the master list, then call
 * FilterEvents. FilterEvents hands the rebuild to UtilityMethods together with parentForm and
 * copies only the items whose event type is in FilterEventTypes. ClearEvents empties both the
 * master list and the view.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using rIoTShared;

namespace rIoTUi.Helpers
{
    public class EventsListViewHelper
    {
        private ListView listView;
        private Form parentForm;
        /// <summary>
        /// Types that FilterEvents shows; callers change this list and then call FilterEvents,
        /// since nothing else reapplies it.
        /// </summary>
        public List<EventType> FilterEventTypes = new List<EventType>() { EventType.Information, EventType.Warning, EventType.Error };
        /// <summary>
        /// Master copy of every kept item, including filtered-out ones; it is also the lock object
        /// for all access to itself.
        /// </summary>
        private List<ListViewItem> eventsListViewItems = new List<ListViewItem>();

        public EventsListViewHelper(ListView _listView, Form _parentForm)
        {
            listView = _listView;
            parentForm = _parentForm;

            UtilityMethods.DoubleBuffer(listView);

            // The order of adding fixes the indexes 0, 1 and 2 that NewEvent and NewEvents assign
            // to information, warning and error events.
            ImageList eventsListViewSmallImageList = new ImageList();
            eventsListViewSmallImageList.Images.Add("information", System.Drawing.SystemIcons.Information);
            eventsListViewSmallImageList.Images.Add("warning", System.Drawing.SystemIcons.Warning);
            eventsListViewSmallImageList.Images.Add("error", System.Drawing.SystemIcons.Error);
            listView.SmallImageList = eventsListViewSmallImageList;
        }

        public void NewEvent(rIoTEvent _event, bool _synchronous = false)
        {
            lock (eventsListViewItems)
            {
                // Trimming before the insert caps the list at 1000: at 1000 items the oldest
                // (last) one is removed, giving 999, and the insert brings it back to 1000.
                if (eventsListViewItems.Count > 999)
                {
                    eventsListViewItems.RemoveAt(eventsListViewItems.Count - 1);
                }
            }
            ListViewItem eventLVI = new ListViewItem(_event.Timestamp.ToString("MM/dd/yyyy HH:mm:ss.fff"));
            eventLVI.SubItems.Add(_event.Message);
            // The tag holds the source event so FilterEvents can read its type back when
            // filtering.
            eventLVI.Tag = _event;
            switch (_event.Type)
            {
                case EventType.Information:
                    eventLVI.BackColor = System.Drawing.Color.Green;
                    eventLVI.ImageIndex = 0;
                    break;
                case EventType.Warning:
                    eventLVI.BackColor = System.Drawing.Color.Yellow;
                    eventLVI.ImageIndex = 1;
                    break;
                case EventType.Error:
                    eventLVI.BackColor = System.Drawing.Color.Red;
                    eventLVI.ImageIndex = 2;
                    break;
            }

            lock (eventsListViewItems)
            {
                eventsListViewItems.Insert(0, eventLVI);
            }
            FilterEvents(_synchronous);
        }

        public void NewEvents(List<rIoTEvent> _events, bool _synchronus = false)
        {
            // Each event is trimmed and inserted at the top in turn, so the last event of the
            // input ends up first; with 1500 input events on an empty list, only the last 1000
            // remain. One refresh follows the whole batch.
            foreach (rIoTEvent _event in _events)
            {
                lock (eventsListViewItems)
                {
                    if (eventsListViewItems.Count > 999)
                    {
                        eventsListViewItems.RemoveAt(eventsListViewItems.Count - 1);
                    }
                }

                ListViewItem eventLVI = new ListViewItem(_event.Timestamp.ToString("MM/dd/yyyy HH:mm:ss.fff"));
                eventLVI.SubItems.Add(_event.Message);
                eventLVI.Tag = _event;
                switch (_event.Type)
                {
                    case EventType.Information:
                        eventLVI.BackColor = System.Drawing.Color.Green;
                        eventLVI.ImageIndex = 0;
                        break;
                    case EventType.Warning:
                        eventLVI.BackColor = System.Drawing.Color.Yellow;
                        eventLVI.ImageIndex = 1;
                        break;
                    case EventType.Error:
                        eventLVI.BackColor = System.Drawing.Color.Red;
                        eventLVI.ImageIndex = 2;
                        break;
                }

                lock (eventsListViewItems)
                {
                    eventsListViewItems.Insert(0, eventLVI);
                }
            }

            FilterEvents(_synchronus);
        }

        public void FilterEvents(bool _synchronus = false)
        {
            // True routes the rebuild through InvokeIfRequired, false through
            // BeginInvokeIfRequired; both branches run the same body.
            if (_synchronus)
            {
                UtilityMethods.InvokeIfRequired(parentForm, new MethodInvoker(() =>
                {
                    lock (eventsListViewItems)
                    {
                        // The view is cleared and refilled from the master list rather than edited
                        // in place, with BeginUpdate/EndUpdate around it so it is redrawn once;
                        // the lock stops the master list changing mid-copy.
                        listView.BeginUpdate();
                        listView.Items.Clear();
                        listView.Items.AddRange(eventsListViewItems.Where(i => FilterEventTypes.Contains(((rIoTEvent)i.Tag).Type)).ToArray());
                        ResizeEventsColumnHeaders();
                        listView.EndUpdate();
                    }
                }));
            }
            else
            {
                UtilityMethods.BeginInvokeIfRequired(parentForm, new MethodInvoker(() =>
                {
                    lock (eventsListViewItems)
                    {
                        listView.BeginUpdate();
                        listView.Items.Clear();
                        listView.Items.AddRange(eventsListViewItems.Where(i => FilterEventTypes.Contains(((rIoTEvent)i.Tag).Type)).ToArray());
                        ResizeEventsColumnHeaders();
                        listView.EndUpdate();
                    }
                }));
            }
        }

        public void ClearEvents()
        {
            UtilityMethods.BeginInvokeIfRequired(parentForm, new MethodInvoker(() =>
            {
                listView.BeginUpdate();
                lock (eventsListViewItems)
                {
                    // Emptying the master list as well means a later FilterEvents can't bring old
                    // events back.
                    eventsListViewItems.Clear();
                }
                listView.Items.Clear();
                listView.EndUpdate();
            }));
        }

        public void ResizeEventsColumnHeaders()
        {
            // Sizes the columns to their content first, then by header; the second call sets the
            // final widths.
            listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }
    }
}
