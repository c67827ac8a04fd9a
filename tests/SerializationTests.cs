/*
 * Round-trips models and deployment scripts through SerializationHelper's XML file methods and
 * compares the XML text each side produces. xUnit builds a new instance for each test and calls
 * Dispose after it, so every test writes to its own temporary file, which is then deleted.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using BrariVan.Deployment.Common;
using Xunit;

namespace BrariVan.Deployment.Database.BOM.Tests
{
    public class SerializationTests : IDisposable
    {
        /// <summary>
        /// Path.GetTempFileName creates an empty file, so every save in these tests writes over an
        /// existing file.
        /// </summary>
        private readonly string _file = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(_file);
        }

        /// <summary>
        /// XmlSerializer gives a loaded item an empty list where the saved one had none.
        /// </summary>
        private static string WithoutEmptyLists(string xml)
        {
            // Removing each empty element together with its leading whitespace keeps the remaining
            // lines identical, so the two texts can be compared directly.
            return Regex.Replace(xml, @"\s*<ObjectLevelGrants />", string.Empty);
        }

        [Fact]
        public void ADataModelLoadsBackAsItWasSaved()
        {
            DataModel model = new DataModel().Fabricate();

            SerializationHelper.SerializeXMLToFile(model, _file);
            DataModel loaded = SerializationHelper.DeserializeFromXML<DataModel>(_file);

            // Comparing the serialized text checks every serialized field at once instead of one
            // by one.
            Assert.Equal(WithoutEmptyLists(SerializationHelper.SerializeToXML(model)), WithoutEmptyLists(SerializationHelper.SerializeToXML(loaded)));
            Assert.IsType<DatabaseSource>(loaded.DataModelSource);
            Assert.Equal(1, loaded.ProductVersionInfo.ReleaseTypeNumber);
            Assert.Equal(14, loaded.ProductVersionInfo.Build);
            Table table = loaded.Schemas["TestSchema"].Tables["MyFirstTable"];
            // The identification's subclass survives the round trip, so the XML records the
            // concrete type.
            Assert.IsType<ConstraintOwnedMetadataIdentification>(table.PrimaryKeyConstraint.Index.Identification);
            Assert.IsType<Filegroup>(loaded.Storages["MySQLServerFileGroup"]);
        }

        [Fact]
        public void AnUpgradeScriptLoadsBackWithItsVersionsAndCommandErrors()
        {
            UpgradeDeploymentScript script = new UpgradeDeploymentScript();
            script.FileName = "upgrade.sql";
            script.VersionUpdateType = VersionUpdateType.CleanInstallGoalVersion;
            script.InitialVersion = new ProductVersionInfo(7, 0, 14, 73, "BrariVan", "Jaboticaba", ReleaseType.Evaluation, 1);
            script.GoalVersion = new ProductVersionInfo(7, 1, 2, 5, "BrariVan", "Pitanga", ReleaseType.Evaluation, 2);
            DeploymentCommand command = new DeploymentCommand { BeginCommentBody = "begin" };
            SqlCommand sql = new SqlCommand("select {0}");
            sql.AddError("50000", "failed");
            sql.AddError("50001", "failed again", "details");
            command.SqlCommands.Add(sql);
            script.DeploymentCommands.Add(command);

            // Although the script is cast to DeploymentScript, the output root is
            // UpgradeDeploymentScript, so the runtime type decides the element name.
            string xml = SerializationHelper.SerializeToXML((DeploymentScript)script);
            SerializationHelper.SerializeXMLToFile(script, _file);
            UpgradeDeploymentScript loaded = SerializationHelper.DeserializeFromXML<UpgradeDeploymentScript>(_file);

            Assert.Contains("<UpgradeDeploymentScript", xml);
            Assert.Equal(xml, SerializationHelper.SerializeToXML(loaded));
            Assert.Equal(73, loaded.InitialVersion.Revision);
            Assert.Equal("Pitanga", loaded.GoalVersion.ReleaseName);
            Assert.Equal(VersionUpdateType.CleanInstallGoalVersion, loaded.VersionUpdateType);
            SqlCommand loadedSql = loaded.DeploymentCommands[0].SqlCommands[0];
            Assert.Equal("select {0}", loadedSql.CommandText);
            Assert.Equal("details", loadedSql.Errors[1].ErrorMessageDetails);
        }

        [Fact]
        public void SavingOverAnExistingFileReplacesIt()
        {
            SerializationHelper.SerializeXMLToFile(new DataModel().Fabricate(), _file);
            // The second, smaller model leaves no trace of the first.
            SerializationHelper.SerializeXMLToFile(new DataModel(), _file);

            Assert.Empty(SerializationHelper.DeserializeFromXML<DataModel>(_file).Schemas);
        }

        [Fact]
        public void LoadingAFileOfAnotherRootTypeThrows()
        {
            SerializationHelper.SerializeXMLToFile(new DeploymentScript(), _file);

            // A file whose root is a DeploymentScript cannot be read as a DataModel; the
            // serializer reports this as InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => SerializationHelper.DeserializeFromXML<DataModel>(_file));
        }
    }
}
