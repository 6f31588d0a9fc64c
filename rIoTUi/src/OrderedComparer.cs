using System.Collections.Generic;
using System.Linq;

namespace rIoTUi
{
    /// <summary>
    /// Compares by each comparer in turn, the first that tells the items apart deciding. The
    /// result also implements the non-generic IComparer, as TreeView.TreeViewNodeSorter needs.
    /// </summary>
    public static class OrderedComparer
    {
        public static Comparer<T> Create<T>(params IComparer<T>[] _comparers)
        {
            return Comparer<T>.Create((x, y) => _comparers.Select(c => c.Compare(x, y)).FirstOrDefault(result => result != 0));
        }
    }
}
