/*
 * Keyed list of triggers by identification name; adding a second trigger with the same name throws
 * ArgumentException.
 */
using System.Collections.ObjectModel;

namespace BrariVan.Deployment.Database.BOM
{
    public class TriggerCollection : KeyedCollection<string, Trigger>
    {
        protected override string GetKeyForItem(Trigger item)
        {
            return item.Identification.Name;
        }
    }
}
