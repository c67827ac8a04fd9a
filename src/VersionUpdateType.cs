using System;

namespace BrariVan.Deployment.Database.BOM
{
    /// <summary>
    /// Defines the type of version update this DeploymentScript performs
    /// </summary>
    public enum VersionUpdateType
    {
        /// <summary>
        /// Checks current version to ensure it validates against the initial expected version,
        /// then upgrades the database to the new goal version.
        /// </summary>
        UpdateInitialVersionToGoalVersion,
        /// <summary>
        /// Specifies no version change should occur as a result of running this script.
        /// </summary>
        NoVersionChange,
        /// <summary>
        /// This script will be run on a clean installation, then set the Database
        /// version to the Goal Version
        /// </summary>
        CleanInstallGoalVersion
    }
}
