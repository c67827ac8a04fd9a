/*
 * Models a table column as a metadata item: data type, two optional length parameters, null
 * specification, position, identity settings and an optional default constraint. The public
 * constructor copies the owning table's target DBMS and gives the column a table-owned
 * identification, so its key carries the schema, table and column name. AddDefaultConstraint then
 * attaches a column-owned default constraint to it, which needs that identification to exist
 * first.
 */
using BrariVan.Deployment.Common;

namespace BrariVan.Deployment.Database.BOM
{
    /// <summary>
    /// This class represents a Column object as defined in the physical data model of a database.
    /// </summary>
    public class Column : MetadataItem
    {
        #region Private Members
        private string _dataType;
        private short? _lengthParameter1;
        private short? _lengthParameter2;
        private string _nullSpecification;
        private short? _position;
        private short? _identitySeed;
        private short? _identityIncrement;
        ColumnDefaultConstraint _defaultConstraint;
        #endregion

        #region Public Properties
        public string DataType { get { return _dataType; } set { _dataType = value; } }
        public short? LengthParameter1 { get { return _lengthParameter1; } set { _lengthParameter1 = value; } }
        public short? LengthParameter2 { get { return _lengthParameter2; } set { _lengthParameter2 = value; } }
        public string NullSpecification { get { return _nullSpecification; } set { _nullSpecification = value; } }
        public short? Position { get { return _position; } set { _position = value; } }
        public short? IdentitySeed { get { return _identitySeed; } set { _identitySeed = value; } }
        public short? IdentityIncrement { get { return _identityIncrement; } set { _identityIncrement = value; } }
        public ColumnDefaultConstraint DefaultConstraint { get { return _defaultConstraint; } set { _defaultConstraint = value; } }
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the Column class.
        /// </summary>
        protected Column()
        {
            Initialize();
        }

        /// <param name="table">The table this column will belong to</param>
        public Column(Table table, string columnName, string datatype, short? lengthParameter1, short? lengthParameter2, string nullSpecification)
        {
            this.Name = columnName;
            this.TargetDBMS = table.TargetDBMS;
            // Name was set while no identification existed, so the setter only stored it; this
            // call creates a TableOwnedMetadataIdentification and copies the name in. The table's
            // Identification must be a SchemaOwnedMetadataIdentification, or reading its schema
            // name throws.
            this.SetIdentification(table);
            this.DataType = datatype;
            this.LengthParameter1 = lengthParameter1;
            this.LengthParameter2 = lengthParameter2;
            this.NullSpecification = nullSpecification;
            Initialize();
        }

        protected void Initialize()
        {
        }

        /// <summary>
        /// Stamps the Column type and the current name on the identification. It runs on every Name
        /// change and from SetIdentification, and does nothing while no identification exists.
        /// </summary>
        protected override void SetIdentificationTypeAndName()
        {
            if (Identification != null)
            {
                _identification.MetadataType = MetadataType.Column;
                Identification.Name = Name;
            }
        }
        #endregion

        /// <summary>
        /// Returns null when no identification has been set, and throws InvalidCastException if the
        /// identification is not table-owned.
        /// </summary>
        public TableOwnedMetadataIdentification GetOwnerIdentification()
        {
            return (TableOwnedMetadataIdentification)Identification;
        }

        /// <summary>
        /// Replaces any earlier default constraint. The new one takes this column's target DBMS and
        /// owner names, so the column must already have its identification.
        /// </summary>
        public ColumnDefaultConstraint AddDefaultConstraint(string defaultVal, string constraintName)
        {
            ColumnDefaultConstraint defaultConstraint = new ColumnDefaultConstraint(this, defaultVal, constraintName);
            defaultConstraint.HasExplicitName = true;
            this.DefaultConstraint = defaultConstraint;
            return defaultConstraint;
        }
    }
}
