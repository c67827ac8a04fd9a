using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace BrariVan.Deployment.Database.BOM
{
	/// <summary>
	/// Represents an index on a table.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506")]
	[SuppressMessage("Microsoft.Maintainability", "CA1502")]
	[Serializable()]
	public class Index : MetadataItem
	{
		private bool _isConstraintDependant;
		private bool _isUnique;
		private ClusterOption _clusterOption;
		private MetadataIdentification _storageOn;
		private List<IndexColumn> _indexColumns;

		#region Properties
		/// <summary>
		/// Determines if the index is created initially as a constraint.
		/// </summary>
		public bool IsConstraintDependant
		{
			get { return _isConstraintDependant; }
			set { _isConstraintDependant = value; }
		}

		/// <summary>
		/// Determines if the index is unique upon its indexed column(s).
		/// </summary>
		public bool IsUnique
		{
			get { return _isUnique; }
			set { _isUnique = value; }
		}

		/// <summary>
		/// Determines how the index is constructed.
		/// </summary>
		public ClusterOption ClusterOption
		{
			get { return _clusterOption; }
			set { _clusterOption = value; }
		}

		/// <summary>
		/// Specifies a storage object upon which the index resides.
		/// </summary>
		public MetadataIdentification StorageOn
		{
			get { return _storageOn; }
			set { _storageOn = value; }
		}

		/// <summary>
		/// Specifies one more columns contained in this index.
		/// </summary>
		public List<IndexColumn> IndexColumns
		{
			get { return _indexColumns; }
			set { _indexColumns = value; }
		}
		#endregion


		#region Constructors

		/// <summary>
		/// This is the default constructor that should not be called directly.  Also called for Serialization purposes.
		/// </summary>
		public Index()
		{
			Initialize();
		}


		/// <summary>
		/// Constructor to create an Index as a routine command (i.e. NOT part of a constraint creation)
		/// </summary>
		public Index(Table ownerItem, string indexName)
		{
			Name = indexName;
			TargetDBMS = ownerItem.TargetDBMS;

			// Script dependant upon set identification to be called
			SetIdentification(ownerItem);

			Initialize();
		}


		/// <summary>
		/// Constructor to create an Index as a result of a constraint definition
		/// </summary>
		public Index(ConstraintMetadata ownerItem, string indexName)
		{
			Name = indexName;
			TargetDBMS = ownerItem.TargetDBMS;

			// Script dependant upon set identification to be called
			SetIdentification(ownerItem);

			Initialize();
		}
		#endregion

		private void Initialize()
		{
			// Replaces any column list, so Initialize must run before columns are added.
			_indexColumns = new List<IndexColumn>();

			// SQL server only supports a default non-clustered option and we must explicitly state in metadata
			if (ClusterOption == ClusterOption.NA && TargetDBMS == Common.TargetDBMS.MSSQLServer)
				ClusterOption = ClusterOption.NONCLUSTERED;
		}


		#region AddColumn
		/// <summary>
		/// A null position means the index's column count after adding, so positions are 1-based:
		/// the third column added gets 3.
		/// </summary>
		public void AddColumn(TableOwnedMetadataIdentification columnIdentification, SortOrder sortOrder, int? position)
		{
			// The identification is cloned so later changes to the caller's copy do not reach this
			// index column.
			IndexColumn ic = new IndexColumn((TableOwnedMetadataIdentification)columnIdentification.Clone());

			ic.SortOrder = sortOrder;
			IndexColumns.Add(ic);

			// The column is added first so that Count already includes it when the default
			// position is taken.
			if (position != null)
				ic.Position = position.Value;
			else
				ic.Position = IndexColumns.Count;
		}
		#endregion


		protected override void SetIdentificationTypeAndName()
		{
			if (Identification != null)
			{
				Identification.MetadataType = MetadataType.Index;
				Identification.Name = Name;
			}
		}


		/// <summary>
		/// Converts a given Index identification to a specific Constraint so that
		/// the ToXml method outputs the appropriate OwnerItem.
		/// </summary>
		public void ConvertIndexIdentity(ConstraintMetadata newConstraintOwner)
		{
			// Clearing Identification first makes SetIdentification build a fresh one owned by the
			// constraint rather than the table.
			Identification = null;
			SetIdentification(newConstraintOwner);
		}


		public override string ToString()
		{
			// Throws if Identification was never set, as after the default constructor.
			return Identification.ToString();
		}
	}
}
