using System;

namespace BrariVan.Deployment.Database.BOM
{
    /// <summary>
    /// Defines the types of permission-grants
    /// </summary>
    [Flags]
    public enum PermissionType
    {
        /// <summary>
        /// All permissions
        /// </summary>
        ALL = 0,
        /// <summary>
        /// A select-table grant
        /// </summary>
        SELECT = 1,
        /// <summary>
        /// A table-insert grant
        /// </summary>
        INSERT = 2,
        /// <summary>
        /// An update-table grant
        /// </summary>
        UPDATE = 3,
        /// <summary>
        /// A delete-table grant
        /// </summary>
        DELETE = 4,
        /// <summary>
        /// An execute stored procedure grant
        /// </summary>
        EXECUTE = 5
    }
}
