/*
 * One column of a foreign key, holding a table-owned identification of the column and its position
 * within the key.
 */
namespace BrariVan.Deployment.Database.BOM
{
    public class ForeignKeyColumn : PersistentObject
    {
        #region Private Members
        private int _position;
        /// <summary>
        /// ForeignKeyConstraint.AddColumn stores a clone here, so later changes to the column's own
        /// identification do not reach this copy.
        /// </summary>
        private TableOwnedMetadataIdentification _columnIdentification;
        #endregion

        #region Public Properties
        public int Position { get { return _position; } set { _position = value; } }
        public TableOwnedMetadataIdentification ColumnIdentification { get { return _columnIdentification; } set { _columnIdentification = value; } }

        #endregion

        public ForeignKeyColumn()
        {
        }

        public ForeignKeyColumn(TableOwnedMetadataIdentification columnIdentification)
        {
            this.ColumnIdentification = columnIdentification;
        }
    }
}
