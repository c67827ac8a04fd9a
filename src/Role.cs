/*
 * A named database role whose identification is typed as Role; User.AddRole references it through
 * a RoleGrant.
 */
using System;

namespace BrariVan.Deployment.Database.BOM
{
	[Serializable()]
	public class Role : MetadataItem
	{

		protected override void SetIdentificationTypeAndName()
		{
			if (Identification != null)
			{
				_identification.MetadataType = MetadataType.Role;
				Identification.Name = Name;
			}
		}


		/// <summary>
		/// Constructor for Serialization purposes
		/// </summary>
		public Role()
		{ }


		public Role(string RoleName)
		{
			Name = RoleName;
			SetIdentification();
		}
	}
}
