/*
 * Model source that keeps connection details for a repository, held in RepositoryConnection, in
 * place of a target database connection.
 */
using System.Xml.Serialization;
using BrariVan.Deployment.Common;

namespace BrariVan.Deployment.Database.BOM
{
    public class ErwinDiagramSource : DataModelSource
    {
        #region Private Members
        private DatabaseConnectionInfo _repositoryConnection;
        #endregion

        #region Public Members
        public DatabaseConnectionInfo RepositoryConnection
        {
            get { return _repositoryConnection; }
            set { _repositoryConnection = value; }
        }
        #endregion
    }
}
