/*
 * Model source read from a live database, holding the connection details and a schema name suffix.
 */
using System.Xml.Serialization;
using BrariVan.Deployment.Common;

namespace BrariVan.Deployment.Database.BOM
{
    public class DatabaseSource : DataModelSource
    {
        #region Private Members
        private DatabaseConnectionInfo _databaseConnection;
        /// <summary>
        /// The suffix is stored as given; nothing in this class applies it to schema names.
        /// </summary>
        private string _schemaNameSuffix;
        #endregion

        #region Public Members
        public DatabaseConnectionInfo DatabaseConnection
        {
            get { return _databaseConnection; }
            set { _databaseConnection = value; }
        }
        public string SchemaNameSuffix
        {
            get { return _schemaNameSuffix; }
            set { _schemaNameSuffix = value; }
        }
        #endregion
    }
}
