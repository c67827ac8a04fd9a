/*
 * Base for every model object, carrying a numeric Id and a link to an owning object.
 */
using System.Xml.Serialization;


namespace BrariVan.Deployment.Database.BOM
{
    public abstract class PersistentObject
    {
        #region Protected Members

        protected int _id;
        protected PersistentObject _owner;

        #endregion

        #region Public Properties

        public int Id 
        { 
            get { return _id; } 
            set { _id = value; } 
        }

        /// <summary>
        /// XmlSerializer skips Owner, so it is null after deserialization until set again.
        /// </summary>
        [XmlIgnore]
        public PersistentObject Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        #endregion
    }


}
