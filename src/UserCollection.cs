using System.Collections.ObjectModel;

namespace BrariVan.Deployment.Database.BOM
{
    /// <summary>
    /// Keyed list of users by name; Fabricate looks users up through its string indexer when
    /// assigning roles.
    /// </summary>
    public class UserCollection : KeyedCollection<string, User>
    {
        protected override string GetKeyForItem(User item)
        {
            return item.Identification.Name;
        }
    }
}
