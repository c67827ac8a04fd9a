/*
 * Keyed list of columns, looked up by identification name; the key is read on insert, so renaming
 * a column later leaves its old key in place.
 */
using System.Collections.ObjectModel;

namespace BrariVan.Deployment.Database.BOM
{
    public class ColumnCollection : KeyedCollection<string, Column>
    {
        protected override string GetKeyForItem(Column item)
        {
            return item.Identification.Name;
        }
    }
}
