/*
 * Models a column's default value as a constraint whose identification is column-owned, so its key
 * carries the type, schema, table, column and constraint name.
 */
namespace BrariVan.Deployment.Database.BOM
{
    public class ColumnDefaultConstraint : ConstraintMetadata
    {
        #region Private Members
        private string _defaultValue;
        #endregion

        #region Public Properties
        public string DefaultValue { get { return _defaultValue; } set { _defaultValue = value; } }
        #endregion

        public ColumnDefaultConstraint()
        {
        }

        public ColumnDefaultConstraint(Column c, string defaultVal, string constraintName)
        {
            this.Name = constraintName;
            this.TargetDBMS = c.TargetDBMS;

            this.DefaultValue = defaultVal;
            // Runs after Name is set so that the new identification receives it. It also copies
            // the owning column's name and its table and schema names, which requires the column
            // to have a table-owned identification.
            this.SetIdentification(c);
        }

        protected override void SetIdentificationTypeAndName()
        {
            if (Identification != null)
            {
                Identification.MetadataType = MetadataType.ColumnDefaultConstraint;
                Identification.Name = Name;
            }
        }
    }
}
