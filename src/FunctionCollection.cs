/*
 * Keyed list of functions, looked up by bare name without the schema, so two functions of the same
 * name cannot share one collection.
 */
using System.Collections.ObjectModel;

namespace BrariVan.Deployment.Database.BOM
{
    public class FunctionCollection : KeyedCollection<string, Function>
    {
        protected override string GetKeyForItem(Function item)
        {
            return item.Identification.Name;
        }
    }
}
