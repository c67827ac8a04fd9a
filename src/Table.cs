using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using BrariVan.Deployment.Common;

namespace BrariVan.Deployment.Database.BOM
{
	/// <summary>
	/// Represents a Table metadata object.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506")]
	[Serializable()]
	public class Table : MetadataItem
	{
		private bool _autoIncrement;
		private MetadataIdentification _storageOn;
		private bool _isReferenceData;
		private bool _hasSampleData;
		private string _homeSubjectArea;
		private ColumnCollection _columns;
		private IndexCollection _indexes;
		private PrimaryKeyConstraint _primaryKeyConstraint;
		private ForeignKeyCollection _foreignKeyConstraints;
		private UniqueConstraintCollection _uniqueConstraints;
		private TriggerCollection _triggers;


		#region Properties
		public bool AutoIncrement
		{
			get { return _autoIncrement; }
			set { _autoIncrement = value; }
		}

		public MetadataIdentification StorageOn
		{
			get { return _storageOn; }
			set { _storageOn = value; }
		}

		public bool IsReferenceData
		{
			get { return _isReferenceData; }
			set { _isReferenceData = value; }
		}

		public bool HasSampleData
		{
			get { return _hasSampleData; }
			set { _hasSampleData = value; }
		}

		public string HomeSubjectArea
		{
			get { return _homeSubjectArea; }
			set { _homeSubjectArea = value; }
		}

		public ColumnCollection Columns
		{
			get { return _columns; }
			set { _columns = value; }
		}

		public IndexCollection Indexes
		{
			get { return _indexes; }
			set { _indexes = value; }
		}

		public PrimaryKeyConstraint PrimaryKeyConstraint
		{
			get { return _primaryKeyConstraint; }
			set { _primaryKeyConstraint = value; }
		}

		public ForeignKeyCollection ForeignKeyConstraints
		{
			get { return _foreignKeyConstraints; }
			set { _foreignKeyConstraints = value; }
		}

		public UniqueConstraintCollection UniqueConstraints
		{
			get { return _uniqueConstraints; }
			set { _uniqueConstraints = value; }
		}

		public TriggerCollection Triggers
		{
			get { return _triggers; }
			set { _triggers = value; }
		}
		#endregion


		#region Constructors
		/// <summary>
		/// Reference implicitly for Serialization purposes
		/// </summary>
		public Table()
		{
			Initialize();
		}


		/// <summary>
		/// Create the table with a known name in the table collection
		/// </summary>
		public Table(string schemaName, string tableName)
		{
			Initialize();
			Name = tableName;

            // The owner is a new Schema built from the name only; it is not this table's parent
            // collection.
            SetIdentification(new Schema(schemaName));
        }
		#endregion


		#region Initialize
		
		/// <summary>
		/// Creates every collection and the grants; PrimaryKeyConstraint stays null until a key is
		/// added.
		/// </summary>
		private void Initialize() 
		{
			_columns = new ColumnCollection();
			_indexes = new IndexCollection();
			_foreignKeyConstraints = new ForeignKeyCollection();
			_uniqueConstraints = new UniqueConstraintCollection();
			_triggers = new TriggerCollection();
			InitObjectLevelGrants();
		}
		#endregion

		#region SetIdentificationTypeAndName

		protected override void SetIdentificationTypeAndName()
		{
			if (Identification != null)
			{
				Identification.MetadataType = MetadataType.Table;
				Identification.Name = Name;
			}
		}
		#endregion

		#region AddColumn


		/// <remarks>
		/// The position of the column is not determined when calling this routine because it has no interaction
		/// with the collection object.  The callee may wish to manage the Position attribute of each new Column
		/// object before (or after) adding it to the collect.  However, our default behavior sets the position
		/// attribute to the next collection position (i.e. last column really) unless it is already set.  This
		/// is implemented for convenience and in general should be set a proper position before scripting.
		/// </remarks>
		public Column AddColumn(string columnName,
											string datatype,
											short? lengthParameter1,
											short? lengthParameter2,
											string nullSpecification)
		{
			// The Column constructor may set a position; only a missing one is filled in.
			Column c = new Column(this, columnName, datatype, lengthParameter1, lengthParameter2, nullSpecification);

			// Set position to next ordinal number
			if (c.Position == null)
				c.Position = (short)(Columns.Count + 1);

			Columns.Add(c);

			return c;
		}
		#endregion


		#region AddIndex
		/// <summary>
		/// Adds an Index to the Indexes collection with the known index name.
		/// </summary>
		public Index AddIndex(string indexName)
		{
			Index index = new Index(this, indexName);
			Indexes.Add(index);
			return index;
		}
		#endregion


		#region AddPrimaryKey
		/// <summary>
		/// Specify the Primary Key using an existing index.
		/// </summary>
		public PrimaryKeyConstraint AddPrimaryKey(Index existingIndex)
		{
			PrimaryKeyConstraint = new PrimaryKeyConstraint(this, existingIndex);
			// The index now belongs to the key, so it is taken out of Indexes to keep it from
			// being scripted twice.
			Indexes.Remove(existingIndex);

			return PrimaryKeyConstraint;
		}


		/// <summary>
		/// Creates a Trigger on this table and adds it to the Triggers collection.
		/// </summary>
		public Trigger AddTrigger(string newTriggerName, string newSqlText)
		{
			Trigger trigger = new Trigger(this, newTriggerName, newSqlText);
			Triggers.Add(trigger);
			return trigger;
		}


		/// <summary>
		/// Creates a Primary Key grouped using a proprietary index.
		/// </summary>
		public PrimaryKeyConstraint AddPrimaryKey(string newConstraint)
		{
			// Replaces any existing primary key without removing its index from anywhere.
			PrimaryKeyConstraint = new PrimaryKeyConstraint(this, newConstraint);
			return PrimaryKeyConstraint;
		}
		#endregion


		#region AddForeignKey
		/// <summary>
		/// Convenience method for creating a ForeignKey.
		/// </summary>
		public ForeignKeyConstraint AddForeignKey(Table referencesTable, string constraintName)
		{
			// Throws if the referenced table has no primary key yet.
			ForeignKeyConstraint fk = new ForeignKeyConstraint(this, (TableOwnedMetadataIdentification)referencesTable.PrimaryKeyConstraint.Identification, constraintName);
			ForeignKeyConstraints.Add(fk);
			return fk;
		}


		/// <summary>
		/// Convenience method for creating a ForeignKey.
		/// </summary>
		public ForeignKeyConstraint AddForeignKey(ConstraintMetadata referencesConstraint, string constraintName)
		{
			ForeignKeyConstraint fk = new ForeignKeyConstraint(this, referencesConstraint.Identification as TableOwnedMetadataIdentification, constraintName);
			ForeignKeyConstraints.Add(fk);
			return fk;
		}


		/// <summary>
		/// Convenience method for creating a ForeignKey.
		/// </summary>
		public ForeignKeyConstraint AddForeignKey(Table referencedTable, string referencedConstraintName, string newConstraintName)
		{
			// An empty constraint is returned, and nothing is added, when no constraint matches
			// the name.
			ForeignKeyConstraint fkc = new ForeignKeyConstraint();

			try
			{
				// A null primary key throws inside the try block and comes out as a
				// DeploymentException.
				ConstraintMetadata cmd = referencedTable.PrimaryKeyConstraint;
				// The primary key is checked first; otherwise the name is looked up among the
				// unique constraints.
				if (cmd.Name != referencedConstraintName)
					cmd = referencedTable.UniqueConstraints[referencedConstraintName];

				if (cmd.Name == referencedConstraintName)
				{
					fkc = new ForeignKeyConstraint(this, cmd.Identification as TableOwnedMetadataIdentification, newConstraintName);
					ForeignKeyConstraints.Add(fkc);
				}
			}
			catch (Exception ex)
			{
				throw new DeploymentException(ex);
			}

			return fkc;
		}
		#endregion


		#region AddUnique Constraint
		/// <summary>
		/// Adds a unique constraint to the Table using a non-fixed constraint name.
		/// </summary>
		public UniqueConstraint AddUniqueConstraint(string newConstraint)
		{
			UniqueConstraint uc = new UniqueConstraint(this, newConstraint);
			UniqueConstraints.Add(uc);
			return uc;
		}


		/// <summary>
		/// Adds a unique constraint to the Table using an existing index.
		/// </summary>
		public UniqueConstraint AddUniqueConstraint(Index existingIndex)
		{
			UniqueConstraint uc = new UniqueConstraint(this, existingIndex);
			UniqueConstraints.Add(uc);

			// Remove the indexes now found to be a constraint
			Indexes.Remove(existingIndex);

			return uc;
		}
        #endregion
        #region GetDefaultConstraints
        /// <summary>
        /// Gets all the default constraints defined by the columns in this table.
        /// </summary>
        public List<ColumnDefaultConstraint> GetDefaultConstraints()
	    {
	        // Collects only the columns that have a default; the result is empty, never null, when
	        // none do.
	        List<ColumnDefaultConstraint> defaults = new List<ColumnDefaultConstraint>();
	        foreach(Column tableColumn in Columns)
	        {
	            if (tableColumn.DefaultConstraint != null)
	                defaults.Add(tableColumn.DefaultConstraint);
	        }
	        return defaults;
	    }
#endregion
	}
}
