using System;

namespace BrariVan.Deployment.Database.BOM
{
	/// <summary>
	/// Represents a Unique Constraint metadata object.
	/// </summary>
	[Serializable()]
	public class UniqueConstraint : ConstraintMetadata
	{
		private Index _index;


		#region Properties
		/// <summary>
		/// Get the index used to enforce the unique constraint across
		/// the associated columns.
		/// </summary>
		public Index Index
		{
			get { return _index; }
			set { _index = value; }
		}
		#endregion


		#region Constructors
		public UniqueConstraint()
		{
			// this default constructor is used to cast inherited serialization objects
			// also to perform general management
		}


		/// <summary>
		/// Constructs a simple unique constraint using default indexing behavior
		/// </summary>
		public UniqueConstraint(Table existingTable, string constraintName)
		{
			Name = constraintName;
			TargetDBMS = existingTable.TargetDBMS;

			// Must be first in order for QualifiedName to be set
			SetIdentification(existingTable);

			// Must follow SetIdentification so the index is owned by this constraint.
			Index index = new Index(this, constraintName);
			index.IsConstraintDependant = true;
			Index = index;
		}


		/// <summary>
		/// Constructs a unique constraint using a previously defined index.
		/// </summary>
		public UniqueConstraint(Table existingTable, Index existingIndex)
		{
			// The index is taken over, not copied: its flag and identification change for every
			// holder of it.
			existingIndex.IsConstraintDependant = true;
			Name = existingIndex.Name;
			TargetDBMS = existingTable.TargetDBMS;

			// Must be first in order for QualifiedName to be set
			SetIdentification(existingTable);

			existingIndex.ConvertIndexIdentity(this);

			Index = existingIndex;
		}
		#endregion

		protected override void SetIdentificationTypeAndName()
		{
			if (Identification != null)
			{
				Identification.MetadataType = MetadataType.UniqueConstraint;
				Identification.Name = Name;
			}
		}


		#region AddColumn
		public void AddColumn(TableOwnedMetadataIdentification columnIdentification, SortOrder sortOrder, int? position)
		{
			// Throws if Index is null, as after the default constructor.
			Index.AddColumn(columnIdentification, sortOrder, position);
		}
		#endregion
	}
}
