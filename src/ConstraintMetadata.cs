/*
 * Shared base for constraints. It adds whether the constraint name was given explicitly and
 * whether the constraint is enabled; both are false on a new object.
 */
using System.Xml.Serialization;

namespace BrariVan.Deployment.Database.BOM
{
    public abstract class ConstraintMetadata : MetadataItem
    {
        #region Private Members
        private bool _hasExplicitName;
        private bool _isEnabled;
        #endregion

        #region Public Properties
        public bool HasExplicitName { get { return _hasExplicitName; } set { _hasExplicitName = value; } }
        public bool IsEnabled { get { return _isEnabled; } set { _isEnabled = value; } }
        #endregion
    }
}
