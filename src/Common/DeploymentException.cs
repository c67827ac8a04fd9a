using System;

namespace BrariVan.Deployment.Common
{
    /// <summary>
    /// Raised when a deployment step fails; the failure that caused it is kept as InnerException.
    /// </summary>
    public class DeploymentException : Exception
    {
        public DeploymentException(Exception innerException)
            : base(innerException.Message, innerException)
        {
        }
    }
}
