/*
 * Plain holder of connection settings with no validation or defaults of its own: the string fields
 * start null and TargetDBMS starts as MSSQLServer, the enum's zero value. The parameterless
 * constructor sets nothing.
 */
namespace BrariVan.Deployment.Common
{
    /// <summary>
    /// The server, database and login used to reach a database.
    /// </summary>
    public class DatabaseConnectionInfo
    {
        #region Private Members
        private TargetDBMS _targetDBMS;
        private string _serverName;
        private string _databaseName;
        private string _userName;
        private string _password;
        #endregion

        #region Public Properties
        public TargetDBMS TargetDBMS { get { return _targetDBMS; } set { _targetDBMS = value; } }
        public string ServerName { get { return _serverName; } set { _serverName = value; } }
        public string DatabaseName { get { return _databaseName; } set { _databaseName = value; } }
        public string UserName { get { return _userName; } set { _userName = value; } }
        public string Password { get { return _password; } set { _password = value; } }
        #endregion

        public DatabaseConnectionInfo()
        {
        }
    }
}
