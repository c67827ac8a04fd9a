/*
 * Keyed list of storages, such as filegroups, by identification name; a Filegroup built without a
 * name has no identification and cannot be added.
 */
using System.Collections.ObjectModel;

namespace BrariVan.Deployment.Database.BOM
{
    public class StorageCollection : KeyedCollection<string, Storage> 
    {
        protected override string GetKeyForItem(Storage item)
        {
            return item.Identification.Name;
        }
    }
}
