using System;

namespace BrariVan.Deployment.Database.BOM
{
    /// <summary>
    /// Defines the flag-enumeration of types of metadata in a relational database
    /// </summary>
    [Flags]
    public enum MetadataType
    {
        /// <summary>
        /// the metadata type has not been assigned
        /// </summary>
        UNASSIGNED = 0,
        /// <summary>
        /// A database table or index-organized table
        /// </summary>
        Table = 1,
        /// <summary>
        /// A database column
        /// </summary>
        Column = 2,
        /// <summary>
        /// A database sequence
        /// </summary>
        Sequence = 3,
        /// <summary>
        /// A database unique constraint
        /// </summary>
        UniqueConstraint = 4,
        /// <summary>
        /// A database primary key constraint
        /// </summary>
        PrimaryKeyConstraint = 5,
        /// <summary>
        /// A database foreign key constraint
        /// </summary>
        ForeignKeyConstraint = 6,
        /// <summary>
        /// A database check constraint not tied to a column (multi-column limitations)
        /// </summary>
        TableCheckConstraint = 7,
        /// <summary>
        /// A database check constraint specific to a single column
        /// </summary>
        ColumnCheckConstraint = 8,
        /// <summary>
        /// A database default constraint specific to a single column
        /// </summary>
        ColumnDefaultConstraint = 9,
        /// <summary>
        /// A database index or inverted index
        /// </summary>
        Index = 10,
        /// <summary>
        /// A database trigger
        /// </summary>
        Trigger = 11,
        /// <summary>
        /// A database view or materialized view
        /// </summary>
        View = 12,
        /// <summary>
        /// A database stored procedure
        /// </summary>
        StoredProcedure = 13,
        /// <summary>
        /// A database function (stored function, etc.)
        /// </summary>
        Function = 14,
        /// <summary>
        /// A database user schema
        /// </summary>
        Schema = 15,
        /// <summary>
        /// A database security/permission role
        /// </summary>
        Role = 16,
        /// <summary>
        /// A database security permission grant
        /// </summary>
        Grant = 17,
        /// <summary>
        /// A database user account
        /// </summary>
        User = 18,
        /// <summary>
        /// A database tablespace (normally Oracle-specific)
        /// </summary>
        Tablespace = 19,
        /// <summary>
        /// A database filegroup (normally SQL-Server specific)
        /// </summary>
        Filegroup = 20
    }
}
