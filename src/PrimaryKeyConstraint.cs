using System;

namespace BrariVan.Deployment.Database.BOM
{
	/// <summary>
	/// Represents a Primary Key Constraint metadata object.
	/// </summary>
	[Serializable()]
	public class PrimaryKeyConstraint : ConstraintMetadata
	{
		private Index _index;


		#region Properties
		/// <summary>
		/// Get the index used to enforce the primary key constraint across
		/// the associated columns.
		/// </summary>
		public Index Index
		{
			get { return _index; }
			set { _index = value; }
		}
		#endregion


		#region Constructors
		public PrimaryKeyConstraint()
		{
			// this default constructor is used to cast inherited serialization objects
			// also to perform general management
		}


		/// <summary>
		/// Constructs a simple primary key constraint using default indexing behavior
		/// </summary>
		public PrimaryKeyConstraint(Table existingTable, string constraintName)
		{
			Name = constraintName;
			TargetDBMS = existingTable.TargetDBMS;

			// Must be first in order for QualifiedName to be set
			SetIdentification(existingTable);

			// The index is built after SetIdentification so that its identification is owned by
			// this constraint.
			Index index = new Index(this, constraintName);
			index.IsConstraintDependant = true;
			Index = index;
		}


		/// <summary>
		/// Constructs a primary key constraint using a previously defined index.
		/// </summary>
		public PrimaryKeyConstraint(Table existingTable, Index existingIndex)
		{
			// The index is taken over, not copied: its flag and identification change for every
			// holder of it.
			existingIndex.IsConstraintDependant = true;
			Name = existingIndex.Name;
			TargetDBMS = existingTable.TargetDBMS;

			// Must be first in order for QualifiedName to be set
			SetIdentification(existingTable);

			// Re-owns the index under this constraint once the constraint's own identification
			// exists.
			existingIndex.ConvertIndexIdentity(this);

			Index = existingIndex;
		}
		#endregion

		protected override void SetIdentificationTypeAndName()
		{
			if (Identification != null)
			{
				Identification.MetadataType = MetadataType.PrimaryKeyConstraint;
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
