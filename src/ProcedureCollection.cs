/*
 * Keyed list of procedures by identification name; an item whose Identification is null cannot be
 * added, because reading its key throws.
 */
using System.Collections.ObjectModel;

namespace BrariVan.Deployment.Database.BOM
{
    public class ProcedureCollection : KeyedCollection<string, Procedure>
    {
        protected override string GetKeyForItem(Procedure item)
        {
            return item.Identification.Name;
        }
    }
}
