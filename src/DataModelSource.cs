/*
 * Abstract base for where a data model comes from, carrying a name, a target DBMS and a creation
 * time.
 */
using System;
using System.Xml.Serialization;
using BrariVan.Deployment.Common;


namespace BrariVan.Deployment.Database.BOM
{
    /// <summary>
    /// XmlInclude lets XmlSerializer write and read the two listed subclasses wherever a
    /// DataModelSource is expected.
    /// </summary>
    [XmlInclude(typeof (ErwinDiagramSource))]
    [XmlInclude(typeof (DatabaseSource))]
    public abstract class DataModelSource : PersistentObject
    {
         #region Protected Members
         protected string _name;
         protected TargetDBMS _targetDBMS;
         protected DateTime _createDate;
         #endregion

         #region Public Properties
        public string Name { get { return _name; } set { _name = value; } }
        public TargetDBMS TargetDBMS { get { return _targetDBMS; } set { _targetDBMS = value; } }
        public DateTime CreateDate { get { return _createDate; } set { _createDate = value; } }

         #endregion

        public DataModelSource()
        {
            // Stamped with local time at construction. XmlSerializer also runs this constructor,
            // but then overwrites the value with the stored CreateDate.
            _createDate = DateTime.Now;
        }
    }
}
