/*
 * The model is built entirely in memory before anything is written, and the printout reads only
 * the copy loaded back from XML, so it shows what survives serialization. args[0] is used both to
 * save and to load; a missing argument throws IndexOutOfRangeException before anything is saved.
 * The command at the end is independent of the model and runs substitution, masking, timing and
 * logging in that order.
 */
using System;
using BrariVan.Deployment.Database.BOM;

namespace BrariVan.Deployment.Database.BOM.Example
{
    /// <summary>
    /// Builds a small model, saves it as XML to the file named by the first argument, reads it
    /// back and prints it, then logs one SQL command with a runtime substitution.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            DataModel model = new DataModel();
            Schema sales = model.GetOrAddSchema("Sales");

            Table customer = sales.AddTable("Customer");
            customer.AddColumn("CustomerId", "int", null, null, "NOT NULL");
            customer.AddColumn("CustomerName", "varchar", 50, null, "NOT NULL");
            PrimaryKeyConstraint pk = customer.AddPrimaryKey("PK_Customer");
            // Key columns take the column's Identification cast to
            // TableOwnedMetadataIdentification, and the column is found by name in Columns, so it
            // must be added before the key column.
            pk.AddColumn((TableOwnedMetadataIdentification)customer.Columns["CustomerId"].Identification, SortOrder.Asc, null);

            Table order = sales.AddTable("CustomerOrder");
            order.AddColumn("OrderId", "int", null, null, "NOT NULL");
            order.AddColumn("CustomerId", "int", null, null, "NOT NULL");
            // Passing a table makes the foreign key reference that table's primary key, as the
            // model tests assert, so the primary key is created first.
            ForeignKeyConstraint fk = order.AddForeignKey(customer, "FK_Order_Customer");
            // CustomerId here is the order table's own column, found by name in order.Columns, not
            // the customer's column.
            fk.AddColumn((TableOwnedMetadataIdentification)order.Columns["CustomerId"].Identification, null);

            sales.AddView("V_Customer", "select CustomerId, CustomerName from Sales.Customer");
            model.Roles.Add(new Role("SalesReader"));
            model.Users.Add(new User("SalesApp"));
            model.Users["SalesApp"].AddRole(model.Roles["SalesReader"]);

            SerializationHelper.SerializeXMLToFile(model, args[0]);
            DataModel loaded = SerializationHelper.DeserializeFromXML<DataModel>(args[0]);

            foreach (Table table in loaded.Schemas["Sales"].Tables)
            {
                Console.WriteLine("{0}: {1} columns", table.GetKey(), table.Columns.Count);
                if (table.PrimaryKeyConstraint != null)
                    Console.WriteLine("  primary key {0}", table.PrimaryKeyConstraint.GetKey());
                foreach (ForeignKeyConstraint foreignKey in table.ForeignKeyConstraints)
                    Console.WriteLine("  foreign key {0} references {1}", foreignKey.GetKey(), foreignKey.ReferencesConstraint);
            }
            // Views[0], Users[0] and Roles[0] are positional and throw if the loaded lists are
            // empty.
            Console.WriteLine("view {0}, user {1} with role {2}", loaded.Schemas["Sales"].Views[0].GetKey(), loaded.Users[0].Name, loaded.Users[0].Roles[0].GrantOf.Name);

            // Because the text begins with the marker line, substitution runs without switching on
            // global substitution; as the tests show, {3} receives the second argument and {4} the
            // third.
            SqlCommand command = new SqlCommand("-- Runtime Substitution Required\nalter login App{3} with password = '{4}'");
            command.PerformRuntimeSubstitutions("en-US", "_PROD", "secret", "USERS");
            // Replaces the substituted password with asterisks before the text is logged.
            command.ErasePasswordFromRuntimeSubstitutions();
            command.StartClock();
            // A zero result code and zero errors make CreateLogEntry give the text followed by "--
            // ok".
            command.StopClock(0, 0);
            Console.WriteLine(command.CreateLogEntry());
        }
    }
}
