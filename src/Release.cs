using System;
using BrariVan.Deployment.Common;

namespace BrariVan.Deployment.Database.BOM
{
	/// <summary>
	/// Represents a Release metadata object.
	/// </summary>
	[Serializable()]
	public class Release : PersistentObject
	{
		/// <summary>
		/// Plain data holder; no identification is built for a release.
		/// </summary>
		private string _name;
		private ReleaseType _type;


		#region Properties
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public ReleaseType Type
		{
			get { return _type; }
			set { _type = value; }
		}
		#endregion


		#region Constructors
		/// <summary>
		/// Reference implicitly for Serialization purposes
		/// </summary>
		public Release()
		{ }
		#endregion
	}
}
