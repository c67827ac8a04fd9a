/*
 * Names a metadata item by type and name. Subclasses add owner names and override ToString, which
 * MetadataItem.GetKey uses for equality, hashing and ordering, and they also override
 * GetUniqueName.
 */
using System;
using System.Xml.Serialization;

namespace BrariVan.Deployment.Database.BOM
{
    /// <summary>
    /// XmlInclude lets XmlSerializer handle schema-owned identifications wherever this base type is
    /// declared.
    /// </summary>
    [XmlInclude(typeof (SchemaOwnedMetadataIdentification))]
    public class MetadataIdentification : PersistentObject, ICloneable
    {
        #region Protected Members
        protected MetadataType _metadataType;
        protected string _name;
        #endregion

        #region Public Properties
        public MetadataType MetadataType { get { return _metadataType; } set { _metadataType = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        #endregion

        public override string ToString()  {

            return String.Format("<{0}>{1}", this.MetadataType, this.Name);
            
        }

        public virtual string GetUniqueName()
        {
            return Name;
        }

        /// <summary>
        /// Copies the fields into a new object of the same runtime type. Names and types become
        /// independent copies, while the Owner reference stays shared.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public MetadataIdentification()
        {
        }

        public MetadataIdentification(MetadataType metadataType, string name)
        {
            this.MetadataType = metadataType;
            this.Name = name;
        }
    }
}
