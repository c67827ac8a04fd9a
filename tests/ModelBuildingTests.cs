/*
 * Covers the Add methods that build a model and the links they set up. Each Add files the new item
 * in its owner's collection under its name and derives its key from the owner path. Constraints
 * create an index or take over an existing one, which they then own. Foreign keys point at the
 * referenced constraint's identification object. Key columns number their positions and keep their
 * own copy of the column identification they are given.
 */
using System.Collections.Generic;
using System.Linq;
using BrariVan.Deployment.Common;
using Xunit;

namespace BrariVan.Deployment.Database.BOM.Tests
{
    public class ModelBuildingTests
    {
        [Fact]
        public void SchemaAndDatabaseAddCallsFileItemsUnderTheirOwners()
        {
            DataModel model = new DataModel();
            Schema schema = new Schema("Sales");
            // The schema is added before its items, and later additions still show through
            // model.Schemas, so the model holds the same schema object.
            model.Schemas.Add(schema);
            Table table = schema.AddTable("Customer");
            View view = schema.AddView("V_Customer", "select 1");
            Procedure procedure = schema.AddProcedure("pCustomer", "exec 1");
            Function function = schema.AddFunction("fCustomer", "return 1");
            // The sequence is built with its schema name and put into Sequences directly rather
            // than through an Add method.
            Sequence sequence = new Sequence("Sales", "sCustomer");
            schema.Sequences.Add(sequence);
            Role role = new Role("Reader");
            model.Roles.Add(role);
            User user = new User("App");
            model.Users.Add(user);
            RoleGrant byRole = user.AddRole(role);
            // AddRole accepts either the role or its identification, and adding the same role
            // twice keeps two grants rather than merging them.
            RoleGrant byIdentification = user.AddRole(role.Identification);
            model.Storages.Add(new Filegroup("FG1"));
            model.Storages.Add(new Tablespace("TS1"));

            Assert.Same(table, model.Schemas["Sales"].Tables["Customer"]);
            Assert.Same(view, schema.Views["V_Customer"]);
            Assert.Same(procedure, schema.Procedures["pCustomer"]);
            Assert.Same(function, schema.Functions["fCustomer"]);
            Assert.Same(sequence, schema.Sequences["sCustomer"]);
            Assert.Equal("<Table>Sales.Customer", table.GetKey());
            Assert.Equal("<View>Sales.V_Customer", view.GetKey());
            // Procedure keys use the type name StoredProcedure, not Procedure.
            Assert.Equal("<StoredProcedure>Sales.pCustomer", procedure.GetKey());
            Assert.Equal("<Function>Sales.fCustomer", function.GetKey());
            Assert.Equal("select 1", view.SqlText);
            Assert.Equal(new[] { byRole, byIdentification }, model.Users["App"].Roles);
            Assert.All(user.Roles, g => Assert.Same(user.Identification, g.GrantTo));
            Assert.All(user.Roles, g => Assert.Same(role.Identification, g.GrantOf));
            Assert.Equal("<Role>Reader", model.Roles["Reader"].GetKey());
            Assert.Equal("<Filegroup>FG1", model.Storages["FG1"].GetKey());
            Assert.Equal("<Tablespace>TS1", model.Storages["TS1"].GetKey());
        }

        [Fact]
        public void TableAndColumnAddCallsFileItemsUnderTheirOwners()
        {
            Table table = new Schema("Sales").AddTable("Customer");
            Column id = table.AddColumn("Id", "int", null, null, "NOT NULL");
            Index index = table.AddIndex("IX_Customer");
            PrimaryKeyConstraint pk = table.AddPrimaryKey("PK_Customer");
            UniqueConstraint unique = table.AddUniqueConstraint("UQ_Customer");
            // A foreign key built from a table points at that table's primary key, created just
            // above; here the table references itself.
            ForeignKeyConstraint fk = table.AddForeignKey(table, "FK_Customer_Parent");
            // Passing a constraint instead points the foreign key straight at that constraint.
            ForeignKeyConstraint fkByConstraint = table.AddForeignKey(unique, "FK_Customer_Unique");
            Trigger trigger = table.AddTrigger("TR_Customer", "create trigger TR_Customer");
            ColumnDefaultConstraint df = id.AddDefaultConstraint("0", "DF_Customer_Id");

            Assert.Same(id, table.Columns["Id"]);
            Assert.Same(index, table.Indexes["IX_Customer"]);
            Assert.Same(pk, table.PrimaryKeyConstraint);
            Assert.Same(unique, table.UniqueConstraints["UQ_Customer"]);
            Assert.Same(fk, table.ForeignKeyConstraints["FK_Customer_Parent"]);
            Assert.Same(trigger, table.Triggers["TR_Customer"]);
            Assert.Same(df, id.DefaultConstraint);
            Assert.Equal("<Column>Sales.Customer.Id", id.GetKey());
            Assert.Equal("<Index>Sales.Customer.IX_Customer", index.GetKey());
            Assert.Equal("<PrimaryKeyConstraint>Sales.Customer.PK_Customer", pk.GetKey());
            // The primary key's index is owned by the constraint, so its key puts the constraint
            // name before the index name, which repeats it.
            Assert.Equal("<Index>Sales.Customer.PK_Customer.PK_Customer", pk.Index.GetKey());
            Assert.Equal("<Index>Sales.Customer.UQ_Customer.UQ_Customer", unique.Index.GetKey());
            Assert.Equal("<ForeignKeyConstraint>Sales.Customer.FK_Customer_Parent", fk.GetKey());
            Assert.Same(pk.Identification, fk.ReferencesConstraint);
            Assert.Same(unique.Identification, fkByConstraint.ReferencesConstraint);
            Assert.Equal("<Trigger>Sales.Customer.TR_Customer", trigger.GetKey());
            Assert.Equal("<ColumnDefaultConstraint>Sales.Customer.Id.DF_Customer_Id", df.GetKey());
            // With a name given, the default constraint counts as explicitly named.
            Assert.True(df.HasExplicitName);
            Assert.Equal("0", df.DefaultValue);
        }

        [Fact]
        public void ConstraintsFromAnExistingIndexTakeItOutOfIndexesAndReOwnIt()
        {
            Table table = new Schema("Sales").AddTable("Customer");
            Index pkIndex = table.AddIndex("PK_Customer");
            Index ucIndex = table.AddIndex("UQ_Customer");

            // Building a constraint from an index already in Indexes moves it: the index leaves
            // Indexes, becomes constraint-dependent and gets an identification owned by the
            // constraint, which takes the index's name.
            PrimaryKeyConstraint pk = table.AddPrimaryKey(pkIndex);
            UniqueConstraint unique = table.AddUniqueConstraint(ucIndex);

            Assert.Empty(table.Indexes);
            Assert.Same(pkIndex, pk.Index);
            Assert.Same(ucIndex, unique.Index);
            Assert.Equal("PK_Customer", pk.Name);
            // The unique constraint is filed in UniqueConstraints under the index's name.
            Assert.Same(unique, table.UniqueConstraints["UQ_Customer"]);
            Assert.True(pkIndex.IsConstraintDependant);
            Assert.True(ucIndex.IsConstraintDependant);
            ConstraintOwnedMetadataIdentification owner = Assert.IsType<ConstraintOwnedMetadataIdentification>(pkIndex.Identification);
            Assert.Equal("PK_Customer", owner.OwnerConstraintName);
            Assert.Equal(MetadataType.PrimaryKeyConstraint, owner.OwnerConstraintType);
            Assert.Equal(MetadataType.UniqueConstraint, ((ConstraintOwnedMetadataIdentification)ucIndex.Identification).OwnerConstraintType);
        }

        [Fact]
        public void ForeignKeyByNameReferencesThePrimaryKeyOrAUniqueConstraint()
        {
            Schema schema = new Schema("Sales");
            Table parent = schema.AddTable("Customer");
            PrimaryKeyConstraint pk = parent.AddPrimaryKey("PK_Customer");
            UniqueConstraint unique = parent.AddUniqueConstraint("UQ_Customer");
            Table child = schema.AddTable("CustomerOrder");

            // This form finds the referenced constraint by name among the parent's primary key and
            // unique constraints.
            ForeignKeyConstraint byPrimaryKey = child.AddForeignKey(parent, "PK_Customer", "FK_ByKey");
            ForeignKeyConstraint byUnique = child.AddForeignKey(parent, "UQ_Customer", "FK_ByUnique");

            Assert.Same(pk.Identification, byPrimaryKey.ReferencesConstraint);
            Assert.Same(unique.Identification, byUnique.ReferencesConstraint);
            Assert.Equal(new[] { byPrimaryKey, byUnique }, child.ForeignKeyConstraints);
            // A new foreign key's delete action is Restrict.
            Assert.Equal(ReferentialIntegrityAction.Restrict, byUnique.ParentDeleteAction);
        }

        [Fact]
        public void ForeignKeyToAnUnknownConstraintNameThrowsDeploymentExceptionHoldingTheCause()
        {
            Schema schema = new Schema("Sales");
            Table parent = schema.AddTable("Customer");
            parent.AddPrimaryKey("PK_Customer");
            Table child = schema.AddTable("CustomerOrder");

            // An unknown constraint name surfaces as a DeploymentException wrapping the
            // KeyNotFoundException from the lookup, and no foreign key is left on the child table.
            DeploymentException ex = Assert.Throws<DeploymentException>(() => child.AddForeignKey(parent, "UQ_Missing", "FK_Missing"));

            Assert.IsType<KeyNotFoundException>(ex.InnerException);
            Assert.Empty(child.ForeignKeyConstraints);
        }

        [Fact]
        public void GetDefaultConstraintsListsOnlyColumnsWithADefault()
        {
            Table table = new Schema("Sales").AddTable("Customer");
            // A table with no columns gives an empty result, not null.
            Assert.Empty(table.GetDefaultConstraints());
            table.AddColumn("Id", "int", null, null, "NOT NULL");
            Column status = table.AddColumn("Status", "char", 1, null, "NOT NULL");
            status.AddDefaultConstraint("'A'", "DF_Status");

            // Columns without a default constraint are skipped.
            Assert.Equal(new[] { status.DefaultConstraint }, table.GetDefaultConstraints());
        }

        [Fact]
        public void ColumnsIndexColumnsAndForeignKeyColumnsNumberTheirPositions()
        {
            Table table = new Schema("Sales").AddTable("Customer");
            Column a = table.AddColumn("A", "int", null, null, "NULL");
            Column b = table.AddColumn("B", "int", null, null, "NULL");
            Index index = table.AddIndex("IX_Customer");
            index.AddColumn((TableOwnedMetadataIdentification)a.Identification, SortOrder.Desc, null);
            index.AddColumn((TableOwnedMetadataIdentification)b.Identification, SortOrder.Asc, null);
            // An explicit position is kept as given, even out of sequence, and the same column can
            // be added again; the two null positions before it became 1 and 2.
            index.AddColumn((TableOwnedMetadataIdentification)b.Identification, SortOrder.Asc, 7);
            ForeignKeyConstraint fk = table.AddForeignKey(table.AddPrimaryKey("PK_Customer"), "FK_Customer");
            fk.AddColumn((TableOwnedMetadataIdentification)a.Identification, null);
            fk.AddColumn((TableOwnedMetadataIdentification)b.Identification, null);
            fk.AddColumn((TableOwnedMetadataIdentification)b.Identification, 9);

            // Column positions are short? and count from 1 in the order the columns were added.
            Assert.Equal(new short?[] { 1, 2 }, table.Columns.Select(c => c.Position));
            Assert.Equal(new[] { 1, 2, 7 }, index.IndexColumns.Select(c => c.Position));
            Assert.Equal(SortOrder.Desc, index.IndexColumns[0].SortOrder);
            Assert.Equal(new[] { 1, 2, 9 }, fk.Columns.Select(c => c.Position));
        }

        [Fact]
        public void KeyColumnsKeepACopyOfTheColumnIdentification()
        {
            Table table = new Schema("Sales").AddTable("Customer");
            Column id = table.AddColumn("Id", "int", null, null, "NOT NULL");
            Index index = table.AddIndex("IX_Customer");
            index.AddColumn((TableOwnedMetadataIdentification)id.Identification, SortOrder.Asc, null);
            ForeignKeyConstraint fk = table.AddForeignKey(table.AddPrimaryKey("PK_Customer"), "FK_Customer");
            fk.AddColumn((TableOwnedMetadataIdentification)id.Identification, null);

            // Renaming the column afterwards leaves the key columns on the old name, since each
            // holds its own copy of the identification.
            id.Name = "CustomerId";

            Assert.Equal("Id", index.IndexColumns[0].ColumnIdentification.Name);
            Assert.Equal("Id", fk.Columns[0].ColumnIdentification.Name);
        }

        [Fact]
        public void AnIndexOnASqlServerTableIsNonClustered()
        {
            Table table = new Schema("Sales").AddTable("Customer");
            table.TargetDBMS = TargetDBMS.MSSQLServer;

            // With TargetDBMS set to MSSQLServer, both a plain index and a primary key's index
            // come out NONCLUSTERED.
            Assert.Equal(ClusterOption.NONCLUSTERED, table.AddIndex("IX_Customer").ClusterOption);
            Assert.Equal(ClusterOption.NONCLUSTERED, table.AddPrimaryKey("PK_Customer").Index.ClusterOption);
        }

        [Fact]
        public void FileNameWithPathJoinsDirectoryAndFileOnlyWhenAFileIsSet()
        {
            Filegroup withDirectory = new Filegroup("FG1") { DirectoryPathName = "/data/", DataFileName = "fg1.ndf" };
            Filegroup fileAlone = new Filegroup("FG2") { DataFileName = "fg2.ndf" };
            Tablespace noFile = new Tablespace("TS1") { DirectoryPathName = "/data/" };

            // Directory and file name are joined with nothing between them, so the directory
            // carries its own trailing slash. Without a directory the file name stands alone, and
            // without a file the result is empty even when a directory is set.
            Assert.Equal("/data/fg1.ndf", withDirectory.FileNameWithPath);
            Assert.Equal("fg2.ndf", fileAlone.FileNameWithPath);
            Assert.Equal(string.Empty, noFile.FileNameWithPath);
        }
    }
}
