using System;
using System.Linq;
using System.Xml.Serialization;
using BrariVan.Deployment.Common;



namespace BrariVan.Deployment.Database.BOM
{
    /// <summary>
    /// Represents a DeploymentScript that is an upgrade (or downgrade) to a version
    /// </summary>
    public class UpgradeDeploymentScript : DeploymentScript
    {
        /// <summary>
        /// All three fields start unset: both versions are null and the update type is
        /// UpdateInitialVersionToGoalVersion, the enum's first member, until assigned.
        /// </summary>
        private ProductVersionInfo _initialVersion;
        private ProductVersionInfo _goalVersion;
        private VersionUpdateType _versionUpdateType;

        /// <summary>
        /// Gets or sets the Initial Version that is required for this upgrade
        /// </summary>
        public ProductVersionInfo InitialVersion
        {
            // Null when the script was not given an initial version, for example before
            // deserialization sets it.
            get { return _initialVersion; }
            set { _initialVersion = value; }
        }

        /// <summary>
        /// Gets or sets the Goal Version to which the
        /// script will upgrade a database from the initial version
        /// </summary>
        public ProductVersionInfo GoalVersion
        {
            get { return _goalVersion; }
            set { _goalVersion = value; }
        }


        /// <summary>
        /// Gets or sets the type of version update this script performs.
        /// </summary>        
        public VersionUpdateType VersionUpdateType
        {
            // Returns UpdateInitialVersionToGoalVersion unless set, because that member has the
            // value zero.
            get { return _versionUpdateType; }
            set { _versionUpdateType = value; }
        }

    }
}
