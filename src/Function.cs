using BrariVan.Deployment.Common;

namespace BrariVan.Deployment.Database.BOM
{
    /// <summary>
    /// This class represents a Function object as defined in the database BOM.
    /// </summary>
    public class Function : SQLStringMetadata
    {
        #region Overrides
        protected override void SetIdentificationTypeAndName()
        {
            if (Identification != null)
            {
                _identification.MetadataType = MetadataType.Function;
                Identification.Name = Name;
            }
        }
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the Function class.
        /// </summary>
        public Function()
        {
        }

        public Function(string schemaName, string FunctionName,  string createSql)
        {

            this.Name = FunctionName;
            // A throwaway Schema is built just to supply the owner schema name.
            this.SetIdentification(new Schema(schemaName));
            _sqlText = createSql;
            // Grants list is created here, so AddGrant works on functions built with this
            // constructor.
            this.InitObjectLevelGrants();
        }
 #endregion
    }
}
