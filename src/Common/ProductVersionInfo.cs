/*
 * Holds a product's version as plain mutable data: four version numbers, the product and release
 * names, the release type and which release of that type it is. An instance is either created
 * empty, as XmlSerializer needs, and filled through its properties, or filled all at once by the
 * eight-argument constructor, which assigns each value through its property setter. No value is
 * checked or limited.
 */
namespace BrariVan.Deployment.Common
{
    /// <summary>
    /// The version of a product: its four version numbers, its names and its release.
    /// </summary>
    public class ProductVersionInfo
    {
        #region Private Members
        /// <summary>
        /// The version numbers start at zero on an empty instance, and any int, including a
        /// negative one, is accepted.
        /// </summary>
        private int _major;
        private int _minor;
        private int _build;
        private int _revision;
        private string _productName;
        private string _releaseName;
        /// <summary>
        /// Starts as Evaluation, the zero and only ReleaseType member.
        /// </summary>
        private ReleaseType _releaseType;
        private int _releaseTypeNumber;
        #endregion

        #region Public Properties
        public int Major { get { return _major; } set { _major = value; } }
        public int Minor { get { return _minor; } set { _minor = value; } }
        public int Build { get { return _build; } set { _build = value; } }
        public int Revision { get { return _revision; } set { _revision = value; } }
        public string ProductName { get { return _productName; } set { _productName = value; } }
        public string ReleaseName { get { return _releaseName; } set { _releaseName = value; } }
        public ReleaseType ReleaseType { get { return _releaseType; } set { _releaseType = value; } }
        /// <summary>
        /// Which release of its type this is, e.g. the 1 of "Evaluation 1".
        /// </summary>
        public int ReleaseTypeNumber { get { return _releaseTypeNumber; } set { _releaseTypeNumber = value; } }
        #endregion

        #region ctor
        /// <summary>
        /// A parameterless constructor is needed by XmlSerializer.
        /// </summary>
        public ProductVersionInfo()
        {
        }

        /// <summary>
        /// Arguments come in version order first; for example (1, 2, 0, 5, ...) sets Major 1, Minor
        /// 2, Build 0 and Revision 5.
        /// </summary>
        public ProductVersionInfo(int major, int minor, int build, int revision, string productName, string releaseName, ReleaseType releaseType, int releaseTypeNumber)
        {
            this.Major = major;
            this.Minor = minor;
            this.Build = build;
            this.Revision = revision;
            this.ProductName = productName;
            this.ReleaseName = releaseName;
            this.ReleaseType = releaseType;
            this.ReleaseTypeNumber = releaseTypeNumber;
        }
        #endregion
    }
}
