using System;
using System.Diagnostics.CodeAnalysis;

namespace BrariVan.Deployment.Database.BOM
{
	/// <summary>
	/// Represents the column contained within the index.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1501")]
	[Serializable()]
	public class IndexColumn : PersistentObject
	{
		/// <summary>
		/// Set by Index.AddColumn; by default it is 1-based in the order columns were added.
		/// </summary>
		private int _position;
		private SortOrder _sortOrder;
		private TableOwnedMetadataIdentification _columnIdentification;

		/// <summary>
		/// Identifies the order in the list of indexed columns
		/// </summary>
		public int Position
		{
			get { return _position; }
			set { _position = value; }
		}

		public SortOrder SortOrder
		{
			get { return _sortOrder; }
			set { _sortOrder = value; }
		}

		public TableOwnedMetadataIdentification ColumnIdentification
		{
			get { return _columnIdentification; }
			set { _columnIdentification = value; }
		}


		/// <summary>
		/// Default constructor that should not be called directly, but includes initialization
		/// and supports Serialization.
		/// </summary>
		protected IndexColumn()
		{
			// The serialization path gets an empty identification so ColumnIdentification is never
			// null after construction.
			_columnIdentification = new TableOwnedMetadataIdentification();
		}


		/// <summary>
		/// Constructs an IndexColumn by identifying the column
		/// </summary>
		/// <param name="columnIdentification">The identification of the column to be indexed</param>
		public IndexColumn(TableOwnedMetadataIdentification columnIdentification)
		{
			// Keeps the reference passed in; Index.AddColumn passes a clone.
			ColumnIdentification = columnIdentification;
		}
	}
}
