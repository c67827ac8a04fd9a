/*
 * Identifies an item that belongs to a column, adding the owning column's name to the schema and
 * table owner names.
 */
using System;
using System.Xml.Serialization; 

namespace BrariVan.Deployment.Database.BOM
{
    public class ColumnOwnedMetadataIdentification : TableOwnedMetadataIdentification
    {
        #region Protected Members
        private string _ownerColumnName;
        #endregion

        #region Public Properties
        public string OwnerColumnName { get { return _ownerColumnName; } set { _ownerColumnName = value; } }
        #endregion

        /// <summary>
        /// Key text: for schema S, table T, column C and name N, this is the type in angle brackets
        /// followed by S.T.C.N.
        /// </summary>
        public override string ToString()  {

            return String.Format("<{0}>{1}.{2}.{3}.{4}", this.MetadataType, this.OwnerSchemaName, this.OwnerTableName, this.OwnerColumnName, this.Name);
            
        }

    }
}
