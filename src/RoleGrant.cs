using System;
using System.Diagnostics.CodeAnalysis;

namespace BrariVan.Deployment.Database.BOM
{
	[SuppressMessage("Microsoft.Maintainability", "CA1501")]
	[Serializable()]
	public class RoleGrant : PersistentObject
	{
		private MetadataIdentification _grantTo;
		private MetadataIdentification _grantOf;

		public MetadataIdentification GrantTo
		{
			get { return _grantTo; }
			set { _grantTo = value; }
		}

		public MetadataIdentification GrantOf
		{
			get { return _grantOf; }
			set { _grantOf = value; }
		}

		/// <summary>
		/// Empty; it is kept so both constructors follow the same pattern as the other grant types.
		/// </summary>
		public void Init()
		{
		}

		/// <summary>
		/// Constructor for simple grantor instantiation needs
		/// </summary>
		public RoleGrant()
		{
			Init();
		}


		/// <summary>
		/// Constructor for grantor instantiation needs
		/// </summary>
		/// <param name="roleMI"></param>
		/// <param name="userMi"></param>
		public RoleGrant(
			MetadataIdentification roleMI,
			MetadataIdentification userMi)
		{
			Init();
			// The user receives the role: GrantTo is the user and GrantOf the role.
			_grantTo = userMi;
			_grantOf = roleMI;
		}
	}
}
