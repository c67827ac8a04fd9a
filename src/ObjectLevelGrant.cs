using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace BrariVan.Deployment.Database.BOM
{
	/// <summary>
	/// Grants a list of permissions on one metadata item (GrantOn) to another (GrantTo).
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1501")]
	[Serializable()]
	public class ObjectLevelGrant : PersistentObject
	{
		private MetadataIdentification _grantTo;
		private MetadataIdentification _grantOn;
		private List<PermissionType> _permissionTypes;
        /// <summary>
        /// Gets or sets the grant to.
        /// </summary>
        /// <value>The grant to.</value>
		public MetadataIdentification GrantTo
		{
			get { return _grantTo; }
			set { _grantTo = value; }
		}
        /// <summary>
        /// Gets or sets the grant on.
        /// </summary>
        /// <value>The grant on.</value>
		public MetadataIdentification GrantOn
		{
			get { return _grantOn; }
			set { _grantOn = value; }
		}

        /// <summary>
        /// Gets or sets the permission types.
        /// </summary>
        /// <value>The permission types.</value>
	    public List<PermissionType> PermissionTypes
		{
			get { return _permissionTypes; }
			set { _permissionTypes = value; }
		}

        /// <summary>
        /// Initializes the list of permission types.
        /// </summary>
	    public void Init()
		{
		    // Replaces any existing permission list with an empty one.
		    _permissionTypes = new List<PermissionType>();
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectLevelGrant"/> class.
        /// </summary>
	    public ObjectLevelGrant()
		{
			Init();
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectLevelGrant"/> class.
        /// </summary>
        /// <param name="ownerMi">The owner mi.</param>
        /// <param name="granteeMi">The grantee mi.</param>
        /// <param name="pt">The pt.</param>
		public ObjectLevelGrant(
			MetadataIdentification ownerMi,
			MetadataIdentification granteeMi,
			PermissionType pt)
		{
			Init();
			// Init must run first, or the Add would hit a null list.
			_permissionTypes.Add(pt);
			_grantTo = granteeMi;
			_grantOn = ownerMi;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectLevelGrant"/> class.
        /// </summary>
        /// <param name="ownerMi">The owner mi.</param>
        /// <param name="granteeMi">The grantee mi.</param>
        /// <param name="ptl">The ptl.</param>
		public ObjectLevelGrant(
			MetadataIdentification ownerMi,
			MetadataIdentification granteeMi,
			List<PermissionType> ptl)
		{
			Init();
			// The caller's list is kept as is, not copied, so later changes to it show here; a
			// null list leaves PermissionTypes null.
			_permissionTypes = ptl;
			_grantTo = granteeMi;
			_grantOn = ownerMi;
		}
	}
}
