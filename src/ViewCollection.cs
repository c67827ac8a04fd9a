using System.Collections.ObjectModel;

namespace BrariVan.Deployment.Database.BOM
{
    /// <summary>
    /// Keyed list of views by bare name without the schema; the integer indexer still returns views
    /// in insertion order.
    /// </summary>
    public class ViewCollection : KeyedCollection<string, View>
    {
        protected override string GetKeyForItem(View item)
        {
            return item.Identification.Name;
        }
    }
}
