using System;
using System.Diagnostics.CodeAnalysis;

namespace BrariVan.Deployment.Database.BOM
{
	/// <summary>
	/// Represents a Procedure metadata object.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506")]
	[Serializable()]
	public class Procedure : SQLStringMetadata
	{
		protected override void SetIdentificationTypeAndName()
		{
			if (Identification != null)
			{
				_identification.MetadataType = MetadataType.StoredProcedure;
				Identification.Name = Name;
			}
		}


		#region Constructors
		/// <summary>
		/// Default constructor for internal and Serialization purposes.
		/// </summary>
		public Procedure()
		{ }


		/// <summary>
		/// Constructor to create a procedure object for the inlined schema name.
		/// </summary>
		public Procedure(string schemaName, string ProcedureName, string createSql)
		{
			Name = ProcedureName;

			// A new Schema is built only to own the identification, not looked up in any
			// collection.
			SetIdentification(new Schema(schemaName));
			_sqlText = createSql;
			// Grants are set up only here, not in the default constructor.
			InitObjectLevelGrants();
		}
		#endregion

	}
}
