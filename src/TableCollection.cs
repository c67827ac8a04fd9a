/*
 * Keyed list of tables by bare name, which the FindTable overloads in DataModel use after picking
 * the schema.
 */
using System.Collections.ObjectModel;

namespace BrariVan.Deployment.Database.BOM
{
    public class TableCollection : KeyedCollection<string, Table>
    {
        protected override string GetKeyForItem(Table item)
        {
            return item.Identification.Name;
        }
    }
}
