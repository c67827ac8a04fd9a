/*
 * A database user with a password, default storage and language, and a list of RoleGrant entries.
 * AddRole records this user's identification as the grantee and the role as the granted item.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace BrariVan.Deployment.Database.BOM
{
	[Serializable()]
	public class User : MetadataItem
	{
		private string _password;
		private List<RoleGrant> _roles;
		private string _defaultStorage;
		private string _defaultLanguage;


		#region Properties
		public string Password
		{
			get { return _password; }
			set { _password = value; }
		}

		/// <summary>
		/// Serialized as a Roles element holding one RoleGrant element per grant.
		/// </summary>
		[XmlArrayAttribute("Roles")]
		[XmlArrayItem("RoleGrant", typeof(RoleGrant))]
		public List<RoleGrant> Roles
		{
			get { return _roles; }
			set { _roles = value; }
		}

		public string DefaultStorage
		{
			get { return _defaultStorage; }
			set { _defaultStorage = value; }
		}

		public string DefaultLanguage
		{
			get { return _defaultLanguage; }
			set { _defaultLanguage = value; }
		}
		#endregion


		protected override void SetIdentificationTypeAndName()
		{
			if (Identification != null)
			{
				_identification.MetadataType = MetadataType.User;
				Identification.Name = Name;
			}
		}


		#region AddRole
		public RoleGrant AddRole(MetadataIdentification roleIdentification)
		{
			// Arguments go role first and user second, matching RoleGrant's GrantOf and GrantTo. A
			// role added twice yields two grants.
			RoleGrant rg = new RoleGrant(roleIdentification, Identification);
			Roles.Add(rg);
			return rg;
		}


		public RoleGrant AddRole(Role role)
		{
			RoleGrant rg = new RoleGrant(role.Identification, Identification);
			Roles.Add(rg);
			return rg;
		}
		#endregion



		/// <summary>
		/// Both constructors call this, so Roles is an empty list rather than null until it is
		/// replaced.
		/// </summary>
		protected void Init()
		{
			_roles = new List<RoleGrant>();
		}


		#region Constructors
		/// <summary>
		/// Constructor for Serialization purposes
		/// </summary>
		public User()
		{
			Init();
		}


		public User(string UserName)
		{
			Init();
			Name = UserName;
			SetIdentification();
		}
		#endregion
	}
}
