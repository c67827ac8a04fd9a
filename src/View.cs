using System;
using System.Diagnostics.CodeAnalysis;

namespace BrariVan.Deployment.Database.BOM
{
	/// <summary>
	/// Represents a View metadata object.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506")]
	[Serializable()]
	public class View : SQLStringMetadata
	{
		protected override void SetIdentificationTypeAndName()
		{
			if (Identification != null)
			{
				_identification.MetadataType = MetadataType.View;
				Identification.Name = Name;
			}
		}


		#region Constructors
		/// <summary>
		/// Default constructor for internal and Serialization purposes.
		/// </summary>
		public View()
		{ }


		/// <summary>
		/// Constructor to create a View object for the inlined schema name.
		/// </summary>
		public View(string schemaName, string viewName, string createSql)
		{
			Name = viewName;

			SetIdentification(new Schema(schemaName));
			// The SQL text is stored without change; substitution happens later on the command.
			_sqlText = createSql;
			InitObjectLevelGrants();
		}
		#endregion

	}
}
