namespace BrariVan.Deployment.Common
{
    /// <summary>
    /// Defines the database management systems a model or script can target
    /// </summary>
    public enum TargetDBMS
    {
        /// <summary>
        /// Microsoft SQL Server; the zero value, so an unset target is SQL Server
        /// </summary>
        MSSQLServer
    }
}
