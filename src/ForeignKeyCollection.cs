/*
 * Keyed list of foreign keys, looked up by the constraint's bare name; adding a second constraint
 * with the same name throws ArgumentException.
 */
using System.Collections.ObjectModel;

namespace BrariVan.Deployment.Database.BOM
{
    public class ForeignKeyCollection : KeyedCollection<string, ForeignKeyConstraint>
    {
        protected override string GetKeyForItem(ForeignKeyConstraint item)
        {
            return item.Identification.Name;
        }
    }
}
