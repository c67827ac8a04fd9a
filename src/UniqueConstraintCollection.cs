/*
 * Keyed list of unique constraints by identification name; the key is read on insert, so renaming
 * one later leaves its old key in place.
 */
using System.Collections.ObjectModel;

namespace BrariVan.Deployment.Database.BOM
{
    public class UniqueConstraintCollection : KeyedCollection<string, UniqueConstraint>
    {
        protected override string GetKeyForItem(UniqueConstraint item)
        {
            return item.Identification.Name;
        }
    }
}
