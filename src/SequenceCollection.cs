/*
 * Keyed list of sequences by identification name; names compare case-sensitively, so S1 and s1 are
 * different keys.
 */
using System.Collections.ObjectModel;

namespace BrariVan.Deployment.Database.BOM
{
    public class SequenceCollection : KeyedCollection<string, Sequence>
    {
        protected override string GetKeyForItem(Sequence item)
        {
            return item.Identification.Name;
        }
    }
}
