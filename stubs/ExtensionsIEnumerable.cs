// Stand-in for the maker's VDir extensions (CALBEREL.Atlas.VDir.Extensions), which can't be had.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CALBEREL.Atlas.VDir.Extensions
{
    public static class ExtensionsIEnumerable
    {
        /// <summary>
        /// Runs the action on each item, in order, or in parallel when a_parallel is set.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> a_items, Action<T> a_action, bool a_parallel)
        {
            if (a_parallel)
            {
                Parallel.ForEach(a_items, a_action);
                return;
            }
            foreach (T item in a_items)
                a_action(item);
        }
    }
}
