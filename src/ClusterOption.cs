namespace BrariVan.Deployment.Database.BOM
{
    /// <summary>
    /// Defines the enumeration of valid clustering arguments for indices and primary/unique keys
    /// </summary>
    public enum ClusterOption
    {
        /// <summary>
        /// Clustering setting not applicable
        /// </summary>
        NA,
        /// <summary>
        /// Clustered index
        /// </summary>
        CLUSTERED,
        /// <summary>
        /// Nonclustered index
        /// </summary>
        NONCLUSTERED
    }
}
