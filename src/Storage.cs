/*
 * Abstract base for physical storage entries, holding a directory path and a data file name and
 * joining them in FileNameWithPath.
 */
using System.Xml.Serialization;

namespace BrariVan.Deployment.Database.BOM
{
    /// <summary>
    /// XmlInclude lets XmlSerializer handle both listed storage subclasses wherever a Storage is
    /// declared.
    /// </summary>
    [XmlInclude(typeof(Tablespace))]
    [XmlInclude(typeof(Filegroup))]
    public abstract class Storage : MetadataItem
    {
        #region Private Members
        private string _directoryPathName;
        private string _dataFileName;
        #endregion

        #region Public Properties
        public string DirectoryPathName { get { return _directoryPathName; } set { _directoryPathName = value; } }
        public string DataFileName { get { return _dataFileName; } set { _dataFileName = value; } }
        public string FileNameWithPath
        {
            get
            {
                string s = string.Empty;
                // Empty when there is no data file name. Otherwise the directory is prefixed by
                // plain concatenation with no separator added, so data/ plus main.dat gives
                // data/main.dat, while data gives datamain.dat.
                if (DataFileName != null && DataFileName != string.Empty)
                {
                    s = DataFileName;
                    if (DirectoryPathName != null && DirectoryPathName != string.Empty)
                    {
                        s = DirectoryPathName + DataFileName;
                    }
                }
                return s;
            }
        }

        #endregion
    }
}
