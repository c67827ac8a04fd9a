using System;

namespace BrariVan.Deployment.Database.BOM
{
	/// <summary>
	/// Represents a table trigger metadata object.
	/// </summary>
	[Serializable()]
	public class Trigger : SQLStringMetadata
	{

		protected override void SetIdentificationTypeAndName()
		{
			if (Identification != null)
			{
				_identification.MetadataType = MetadataType.Trigger;
				Identification.Name = Name;
			}
		}


		/// <summary>
		/// Constructor for Serialization purposes
		/// </summary>
		public Trigger()
		{ }


		public Trigger(Table table, string triggerName, string newSqlText)
		{
			Name = triggerName;
			TargetDBMS = table.TargetDBMS;
			// Sets SqlText through the property, whereas View and Procedure write the field
			// directly.
			SqlText = newSqlText;
			SetIdentification(table);
		}
	}
}
