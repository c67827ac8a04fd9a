/*
 * Checks what DataModel.Fabricate fills in, field by field, and the two lookups on the model.
 * GetOrAddSchema returns the existing schema instead of adding a second one. FindTable resolves a
 * table from either the table's own identification or a column's owner identification, and returns
 * null when the schema or the table is absent.
 */
using System.Linq;
using Xunit;

namespace BrariVan.Deployment.Database.BOM.Tests
{
    public class DataModelTests
    {
        [Fact]
        public void FabricateReturnsTheSampleModel()
        {
            DataModel model = new DataModel().Fabricate();
            Schema schema = model.Schemas["TestSchema"];
            Table first = schema.Tables["MyFirstTable"];
            Table another = schema.Tables["AnotherTable"];

            DatabaseSource source = Assert.IsType<DatabaseSource>(model.DataModelSource);
            Assert.Equal("Bamboo_146S", source.DatabaseConnection.DatabaseName);
            Assert.Equal(7, model.ProductVersionInfo.Major);
            Assert.Equal("Jaboticaba", model.ProductVersionInfo.ReleaseName);
            Assert.Equal(new[] { "MyFirstTableId", "MyFirstTableName" }, first.Columns.Select(c => c.Name));
            Assert.Equal("MyFirstTableId", first.PrimaryKeyConstraint.Index.IndexColumns.Single().ColumnIdentification.Name);
            Assert.Equal("MyFirstTableName", first.Indexes["MyFirstIndex"].IndexColumns.Single().ColumnIdentification.Name);
            ForeignKeyConstraint fk = another.ForeignKeyConstraints["MyFKConstraintName"];
            // Assert.Same rather than Equal: the foreign key holds the very identification object
            // of the primary key, not an equal copy.
            Assert.Same(first.PrimaryKeyConstraint.Identification, fk.ReferencesConstraint);
            Assert.Equal("MyFirstTableName", fk.Columns.Single().ColumnIdentification.Name);
            Assert.Equal(1, fk.Columns.Single().Position);
            Assert.Equal("<Trigger>TestSchema.AnotherTable.AnotherTableTI", another.Triggers.Single().GetKey());
            // The expected names are not in alphabetical order, so these collections keep an order
            // other than sorting by name.
            Assert.Equal(new[] { "V_ToAKill", "V_FromRussiaWithLove" }, schema.Views.Select(v => v.Name));
            Assert.Equal(new[] { "pAssetTag$Add", "pAssetTag$AssetBag" }, schema.Procedures.Select(p => p.Name));
            Assert.Equal(new[] { "fAssetTag$Add", "fAssetTag$AssetBag" }, schema.Functions.Select(f => f.Name));
            Assert.Equal("BrarivanSecurityClient", model.Users["BrariVanApp"].Roles.Single().GrantOf.Name);
            Assert.Equal("BrarivanBaseObjects", model.Users["BrariVan70"].Roles.Single().GrantOf.Name);
            // A user without role grants has an empty Roles collection, not null.
            Assert.Empty(model.Users["BrariVanRpt"].Roles);
            Assert.IsType<Filegroup>(model.Storages["MySQLServerFileGroup"]);
        }

        [Fact]
        public void GetOrAddSchemaReturnsAnExistingSchemaAndAddsAMissingOne()
        {
            DataModel model = new DataModel();
            Schema sales = model.GetOrAddSchema("Sales");

            // A second call with the same name returns the same instance, and Single below
            // confirms nothing was added.
            Assert.Same(sales, model.GetOrAddSchema("Sales"));
            Assert.Same(sales, model.Schemas["Sales"]);
            Assert.Equal("<Schema>Sales", sales.GetKey());
            Assert.Single(model.Schemas);
        }

        [Fact]
        public void FindTableByTableOrColumnIdentificationAndNullWhenMissing()
        {
            DataModel model = new DataModel();
            Table table = model.GetOrAddSchema("Sales").AddTable("Customer");
            Column id = table.AddColumn("Id", "int", null, null, "NOT NULL");

            Assert.Same(table, model.FindTable((SchemaOwnedMetadataIdentification)table.Identification));
            // A column's owner identification also works as the lookup key and yields the column's
            // table.
            Assert.Same(table, model.FindTable(id.GetOwnerIdentification()));
            // A missing schema or a missing table gives null rather than an exception, whichever
            // identification type is passed.
            Assert.Null(model.FindTable(new SchemaOwnedMetadataIdentification(MetadataType.Table, "Missing", "Customer")));
            Assert.Null(model.FindTable(new SchemaOwnedMetadataIdentification(MetadataType.Table, "Sales", "Missing")));
            Assert.Null(model.FindTable(new TableOwnedMetadataIdentification { OwnerSchemaName = "Sales", OwnerTableName = "Missing" }));
        }
    }
}
