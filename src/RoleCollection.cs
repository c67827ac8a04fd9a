/*
 * Keyed list of roles by name, which Fabricate in DataModel uses to look roles up when assigning
 * them to users.
 */
using System.Collections.ObjectModel;

namespace BrariVan.Deployment.Database.BOM
{
    public class RoleCollection : KeyedCollection<string, Role>
    {
        protected override string GetKeyForItem(Role item)
        {
            return item.Identification.Name;
        }
    }
}
