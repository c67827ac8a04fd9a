/*
 * Keyed list of indexes by identification name; looking up a missing name with the string indexer
 * throws KeyNotFoundException.
 */
using System;
using System.Collections.ObjectModel;

namespace BrariVan.Deployment.Database.BOM
{
    public class IndexCollection : KeyedCollection<string, Index>
    {
        protected override string GetKeyForItem(Index item)
        {
            return item.Identification.Name;
        }
    }
}
