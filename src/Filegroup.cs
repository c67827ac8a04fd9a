/*
 * Storage entry of the Filegroup type, with an optional logical file name.
 */
namespace BrariVan.Deployment.Database.BOM
{
    public class Filegroup : Storage
    {
        #region Private Members
        private string _logicalFileName;
        #endregion

        #region Public Properties
        public string LogicalFileName { get { return _logicalFileName; } set { _logicalFileName = value; } }
        #endregion

        protected override void SetIdentificationTypeAndName()
        {
            if (Identification != null)
            {
                _identification.MetadataType = MetadataType.Filegroup;
                Identification.Name = Name;
            }
        }

       #region ctor
        public Filegroup()
        {
        }

        /// <summary>
        /// Name is set before the identification exists; SetIdentification then creates a plain
        /// MetadataIdentification and stamps the Filegroup type and name. The parameterless
        /// constructor leaves Identification null, so such an object cannot be added to a
        /// StorageCollection until one is set.
        /// </summary>
        public Filegroup(string FilegroupName)
        {
            Name = FilegroupName;
            SetIdentification();
        }

#endregion

    }
}
