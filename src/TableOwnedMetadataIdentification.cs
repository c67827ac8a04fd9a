/*
 * Identifies an item that belongs to a table by adding the owner table name; its key text is the
 * type in angle brackets, then schema.table.name.
 */
using System;
using System.Xml.Serialization; 

namespace BrariVan.Deployment.Database.BOM
{
    [XmlInclude(typeof(ColumnOwnedMetadataIdentification))]
    [XmlInclude(typeof(ConstraintOwnedMetadataIdentification))]
    public class TableOwnedMetadataIdentification : SchemaOwnedMetadataIdentification
    {
        #region Protected Members
        protected string _ownerTableName;
        #endregion

        #region Public Properties
        public string OwnerTableName { get { return _ownerTableName; } set { _ownerTableName = value; } }
        #endregion

       public override string ToString()  {

            return String.Format("<{0}>{1}.{2}.{3}", this.MetadataType, this.OwnerSchemaName, this.OwnerTableName, this.Name);
            
        }

       /// <summary>
       /// Only columns are qualified, and then with the table but not the schema: table Orders and
       /// column Id give Orders.Id. Other types return the bare name.
       /// </summary>
       public override string GetUniqueName()
       {
           if (this.MetadataType == MetadataType.Column)
           {
               return OwnerTableName + "." + Name;
           }
           return Name;
       }
    }
}
