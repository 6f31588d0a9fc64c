using System;
using System.Collections.Generic;

namespace rIoTUi
{
    /// <summary>
    /// Compares items by a key taken from each, such as a tree node's Text.
    /// </summary>
    public static class ProjectionComparer
    {
        public static Comparer<TSource> Create<TSource, TKey>(Func<TSource, TKey> _projection)
        {
            return Comparer<TSource>.Create((x, y) => Comparer<TKey>.Default.Compare(_projection(x), _projection(y)));
        }
    }
}
