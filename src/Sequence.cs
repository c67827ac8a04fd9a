using System;
using System.Diagnostics.CodeAnalysis;

namespace BrariVan.Deployment.Database.BOM
{
	/// <summary>
	/// Represents a Sequence metadata object.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506")]
	[Serializable()]
	public class Sequence : MetadataItem
	{
		protected override void SetIdentificationTypeAndName()
		{
			if (Identification != null)
			{
				_identification.MetadataType = MetadataType.Sequence;
				Identification.Name = Name;
			}
		}


		#region Constructors
		/// <summary>
		/// Default constructor for internal and Serialization purposes.
		/// </summary>
		public Sequence()
		{ }


		/// <summary>
		/// Constructor to create a sequence object for the inlined schema name.
		/// </summary>
		public Sequence(string schemaName, string SequenceName)
		{
			Name = SequenceName;

			// Schema identification must exist before grants are set up.
			SetIdentification(new Schema(schemaName));
			InitObjectLevelGrants();
		}
		#endregion

	}
}
