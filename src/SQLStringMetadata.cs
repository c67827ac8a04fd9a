/*
 * Base for objects defined by SQL text; Function's constructor writes _sqlText directly with its
 * create statement.
 */
namespace BrariVan.Deployment.Database.BOM
{
    public abstract class SQLStringMetadata : MetadataItem
    {
        #region Protected Members
        protected string _sqlText;
        #endregion

        #region Public Properties
        public string SqlText { get { return _sqlText; } set { _sqlText = value; } }
        #endregion
    }
}
