using System;

namespace BrariVan.Deployment.Database.BOM
{
    /// <summary>
    /// Defines the set of actions we will support for referential integrity primary<->foreign keys
    /// </summary>
    [Flags]
    public enum ReferentialIntegrityAction
    {
        /// <summary>
        /// Restrict (no action possible) if referential action is attempted
        /// </summary>
        Restrict = 1,
        /// <summary>
        /// Cascade referential action to related items
        /// </summary>
        Cascade = 2,
        /// <summary>
        /// No action -- NOT NULL enforced on child
        /// </summary>
        No_Action = 3,
        /// <summary>
        /// Set relation children to null
        /// </summary>
        Set_Null = 4,
        /// <summary>
        /// Set relation children to default value
        /// </summary>
        Set_Default = 5,
        /// <summary>
        /// No import/export will be valid as this is not supported
        /// </summary>
        None = 6
    }
}
