/*
 * Keyed list of schemas by identification name; DataModel relies on its string indexer throwing
 * KeyNotFoundException to detect a missing schema.
 */
using System.Collections.ObjectModel;

namespace BrariVan.Deployment.Database.BOM
{
    public class SchemaCollection : KeyedCollection<string, Schema>
    {

        #region KeyedCollection members
        protected override string GetKeyForItem(Schema item)
        {
            return item.Identification.Name;
        }
        #endregion
    }
}
