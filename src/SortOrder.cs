using System;

namespace BrariVan.Deployment.Database.BOM
{
    /// <summary>
    /// Defines the relational-database column sort-order
    /// </summary>
    [Flags]
    public enum SortOrder
    {
        /// <summary>
        /// Ascending sort order
        /// </summary>
        Asc = 1,
        /// <summary>
        /// Descending sort order
        /// </summary>
        Desc = 2
    }
}
