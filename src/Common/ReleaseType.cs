namespace BrariVan.Deployment.Common
{
    /// <summary>
    /// Defines the types of product release
    /// </summary>
    public enum ReleaseType
    {
        /// <summary>
        /// An evaluation release; the zero value, so an unset release type is Evaluation
        /// </summary>
        Evaluation
    }
}
