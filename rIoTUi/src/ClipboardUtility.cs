using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace rIoTUi
{
    /// <summary>
    /// Clipboard access from any thread: the clipboard needs a single-threaded apartment, so the
    /// work runs on a new STA thread when the caller is not on one.
    /// </summary>
    public static class ClipboardUtility
    {
        /// <summary>
        /// _copy true keeps the data on the clipboard after the program exits.
        /// </summary>
        public static void SetClipboardDataObject(DataObject _dataObject, bool _copy)
        {
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                Clipboard.SetDataObject(_dataObject, _copy);
                return;
            }

            Thread thread = new Thread(() => Clipboard.SetDataObject(_dataObject, _copy));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
        }

        /// <summary>
        /// Checks on a worker STA thread whether the clipboard text starts with the header row that
        /// CopyAllLviToClipboard writes, tab-separated "prefix::column" cells, and hands the
        /// answer to the callback on that thread.
        /// </summary>
        public static void ClipboardContainsData(Action<bool> _callback)
        {
            Thread thread = new Thread(() =>
            {
                bool containsData = false;
                try
                {
                    string text = Clipboard.ContainsText() ? Clipboard.GetText() : string.Empty;
                    string[] headers = text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None)[0].Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    containsData = headers.Length > 0 && headers.All(h => h.IndexOf("::") > 0);
                }
                // A clipboard held by another program reads as holding no data.
                catch (ExternalException) { }
                _callback(containsData);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }
    }
}
