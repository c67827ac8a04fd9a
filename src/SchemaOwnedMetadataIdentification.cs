/*
 * Identifies an item that belongs to a schema by adding the owner schema name.
 */
using System;
using System.Xml.Serialization; 

namespace BrariVan.Deployment.Database.BOM
{
    /// <summary>
    /// XmlInclude lets XmlSerializer handle table-owned identifications wherever this type is
    /// declared.
    /// </summary>
    [XmlInclude(typeof(TableOwnedMetadataIdentification))]
    public class SchemaOwnedMetadataIdentification : MetadataIdentification
    {
        #region Protected Members
        protected string _ownerSchemaName;
        #endregion

        #region Public Properties
        public string OwnerSchemaName { get { return _ownerSchemaName; } set { _ownerSchemaName = value; } }
        #endregion

       public SchemaOwnedMetadataIdentification()
        {
        }

        public SchemaOwnedMetadataIdentification(MetadataType metadataType, string schemaName, string itemName)
        {
            this.MetadataType = metadataType;
            this.Name = itemName;
            this.OwnerSchemaName = schemaName;
        }

        /// <summary>
        /// Key text is the type in angle brackets, then schema.name.
        /// </summary>
        public override string ToString()  {

            return String.Format("<{0}>{1}.{2}", this.MetadataType, this.OwnerSchemaName, this.Name);
            
        }
        /// <summary>
        /// Qualifies the name with the schema: schema dbo and name Orders give dbo.Orders, and a
        /// null schema name gives .Orders.
        /// </summary>
        public override string GetUniqueName()
        {
            return OwnerSchemaName + "." + Name;
        }

    }
}
