using System;
using System.Collections.Generic;
using System.DirectoryServices.Protocols;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP.Extensions
{
    public static class ExtensionsSearchResultEntryCollection
    {
        /// <summary>
        /// Performs an action on each search result entry in a collection
        /// </summary>
        public static void ForEach(this SearchResultEntryCollection a_collection, Action<SearchResultEntry> a_action)
        {
            // A null or empty collection returns without calling the action. A null action with a
            // non-empty collection throws when the first entry is reached.
            if (a_collection == null || a_collection.Count == 0)
            {
                return;
            }
            foreach (SearchResultEntry entry in a_collection)
            {
                a_action(entry);
            }
        }

        /// <summary>
        /// Convert a collection to a generic list
        /// </summary>
        public static List<SearchResultEntry> ToList(this SearchResultEntryCollection a_collection)
        {
            // Never returns null. A null collection yields an empty list, because the extension
            // method can be called on null.
            var results = new List<SearchResultEntry>();
            a_collection.ForEach(x => results.Add(x));
            return results;
        }
    }
}
