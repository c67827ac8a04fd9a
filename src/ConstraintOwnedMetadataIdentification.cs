/*
 * Identifies an item that belongs to a constraint, holding the owning constraint's name and type
 * besides the schema and table names.
 */
using System;
using System.Xml.Serialization; 

namespace BrariVan.Deployment.Database.BOM
{
    public class ConstraintOwnedMetadataIdentification : TableOwnedMetadataIdentification
    {
        #region Protected Members
        private string _ownerConstraintName;
        private MetadataType _ownerConstraintType;
        #endregion

        #region Public Properties
        public string OwnerConstraintName { get { return _ownerConstraintName; } set { _ownerConstraintName = value; } }
        public MetadataType OwnerConstraintType { get { return _ownerConstraintType; } set { _ownerConstraintType = value; } }
        #endregion

        /// <summary>
        /// Key text is the type in angle brackets, then schema.table.constraint.name; the owner
        /// constraint type is not part of it.
        /// </summary>
        public override string ToString()  {

            return String.Format("<{0}>{1}.{2}.{3}.{4}", this.MetadataType, this.OwnerSchemaName, this.OwnerTableName, this.OwnerConstraintName, this.Name);
            
        }

        /// <summary>
        /// Only Index items get a suffix: a plus sign and the Index type's text, so an index and
        /// another item with the same name give different unique names. Every other type returns
        /// the bare Name, without owners.
        /// </summary>
        public override string GetUniqueName()
        {
            if (this.MetadataType == MetadataType.Index)
            {
                return Name + "+" + MetadataType.Index;
            }
            return Name;
        }

    }
}
