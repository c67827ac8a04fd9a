/*
 * Pins how identifications render and how items compare. ToString gives the metadata type in angle
 * brackets, then the dotted owner path and the name, while GetUniqueName keeps only as much of
 * that path as each kind needs. Equality, hashing and sorting of MetadataItem follow the key
 * alone, and grants record the item, the grantee and the permissions.
 */
using System.Collections.Generic;
using Xunit;

namespace BrariVan.Deployment.Database.BOM.Tests
{
    public class IdentificationTests
    {
        [Fact]
        public void KeysAndUniqueNamesWidenWithEachOwnerLevel()
        {
            Schema schema = new Schema("Sales");
            Table table = schema.AddTable("Customer");
            Column id = table.AddColumn("Id", "int", null, null, "NOT NULL");
            PrimaryKeyConstraint pk = table.AddPrimaryKey("PK_Customer");
            ColumnDefaultConstraint df = id.AddDefaultConstraint("0", "DF_Id");

            Assert.Equal("<Schema>Sales", schema.Identification.ToString());
            Assert.Equal("Sales", schema.Identification.GetUniqueName());
            Assert.Equal("Sales.Customer", table.Identification.GetUniqueName());
            Assert.Equal("<Column>Sales.Customer.Id", id.Identification.ToString());
            // A column's unique name drops the schema: Sales.Customer.Id gives Customer.Id.
            Assert.Equal("Customer.Id", id.Identification.GetUniqueName());
            // Constraint unique names stand alone, with no table or column prefix.
            Assert.Equal("PK_Customer", pk.Identification.GetUniqueName());
            Assert.Equal("<ColumnDefaultConstraint>Sales.Customer.Id.DF_Id", df.Identification.ToString());
            Assert.Equal("DF_Id", df.Identification.GetUniqueName());
            Assert.Equal("<Index>Sales.Customer.PK_Customer.PK_Customer", pk.Index.Identification.ToString());
            // An index owned by a constraint takes the constraint's name plus "+Index", so it
            // differs from the constraint's own unique name PK_Customer.
            Assert.Equal("PK_Customer+Index", pk.Index.Identification.GetUniqueName());
            ConstraintOwnedMetadataIdentification notAnIndex = new ConstraintOwnedMetadataIdentification { MetadataType = MetadataType.Column, Name = "C" };
            // Only an index gets the suffix; the same identification type with another metadata
            // type returns the bare name.
            Assert.Equal("C", notAnIndex.GetUniqueName());
        }

        [Fact]
        public void ItemsAreEqualHashedAndOrderedByTheirKey()
        {
            Table a = new Table("Sales", "A");
            // HomeSubjectArea and IsGenerated differ, yet the tables are equal, so neither takes
            // part in the key.
            Table sameAsA = new Table("Sales", "A") { HomeSubjectArea = "Other", IsGenerated = true };
            Table b = new Table("Sales", "B");
            View viewA = new View("Sales", "A", "select 1");

            Assert.True(a.Equals(sameAsA));
            Assert.Equal(a.GetHashCode(), sameAsA.GetHashCode());
            Assert.False(a.Equals(b));
            // A view with the same schema and name is a different item, because the type is part
            // of the key.
            Assert.False(a.Equals(viewA));
            // Even the matching key string is not equal: Equals matches items, not strings.
            Assert.False(a.Equals("<Table>Sales.A"));
            List<MetadataItem> items = new List<MetadataItem> { b, viewA, a };
            items.Sort();
            // Sorting by key gives <Table>Sales.A, <Table>Sales.B, then <View>Sales.A, since "<T"
            // sorts before "<V".
            Assert.Equal(new MetadataItem[] { a, b, viewA }, items);
            Assert.Equal(0, a.CompareTo(sameAsA));
        }

        [Fact]
        public void AddGrantRecordsOnWhatToWhomAndWhichPermissions()
        {
            Table table = new Table("Sales", "Customer");
            Role role = new Role("Reader");

            ObjectLevelGrant single = table.AddGrant(role, PermissionType.SELECT);
            List<PermissionType> list = table.GetPermissionsList(true, false, true, false, true);
            ObjectLevelGrant several = table.AddGrant(role, list);

            Assert.Equal(new[] { single, several }, table.ObjectLevelGrants);
            Assert.Same(table.Identification, single.GrantOn);
            Assert.Same(role.Identification, single.GrantTo);
            Assert.Equal(new[] { PermissionType.SELECT }, single.PermissionTypes);
            // The list passed in becomes the grant's PermissionTypes itself, not a copy, so later
            // changes to it show in the grant.
            Assert.Same(list, several.PermissionTypes);
            // The flags map by position to SELECT, INSERT, UPDATE, DELETE, EXECUTE; true, false,
            // true, false, true picks the first, third and fifth.
            Assert.Equal(new[] { PermissionType.SELECT, PermissionType.UPDATE, PermissionType.EXECUTE }, list);
        }

        [Fact]
        public void GetPermissionsListKeepsItsFixedOrder()
        {
            Table table = new Table("Sales", "Customer");

            Assert.Equal(new[] { PermissionType.SELECT, PermissionType.INSERT, PermissionType.UPDATE, PermissionType.DELETE, PermissionType.EXECUTE },
                table.GetPermissionsList(true, true, true, true, true));
            // All flags false yields an empty list, not null.
            Assert.Empty(table.GetPermissionsList(false, false, false, false, false));
        }
    }
}
