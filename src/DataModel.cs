/*
 * Root of the in-memory database model: it holds where the model came from and collections of
 * schemas, users, roles and storages, which Init creates empty for both constructors. Lookups go
 * through the keyed collections, whose string indexers throw KeyNotFoundException on a miss.
 * GetOrAddSchema turns that miss into an insert, while the FindTable overloads turn it into a null
 * result. Fabricate builds a small sample model in which columns are added before the index, keys
 * and foreign key that refer to their identifications.
 */
using System;
using System.Collections.Generic;
using BrariVan.Deployment.Common;

namespace BrariVan.Deployment.Database.BOM
{
    public class DataModel : PersistentObject
    {
        #region Private Members
        /// <summary>
        /// Describes where the model was read from. DataModelSource is abstract, so this holds a
        /// DatabaseSource, an ErwinDiagramSource or another subtype.
        /// </summary>
        private DataModelSource _dataModelSource;
        private SchemaCollection _schemas;
        private ProductVersionInfo _productVersionInfo;
        private UserCollection _users;
        private RoleCollection _roles;
        private StorageCollection _storages;
        #endregion

        #region Public Properties

        public DataModelSource DataModelSource
        {
            get { return _dataModelSource; }
            set { _dataModelSource = value; }
        }

        public SchemaCollection Schemas
        {
            get { return _schemas; }
            set { _schemas = value; }
        }

        public ProductVersionInfo ProductVersionInfo
        {
            get { return _productVersionInfo; }
            set { _productVersionInfo = value; }
        }

        public UserCollection Users
        {
            get { return _users; }
            set { _users = value; }
        }

        public RoleCollection Roles
        {
            get { return _roles; }
            set { _roles = value; }
        }

        public StorageCollection Storages
        {
            get { return _storages; }
            set { _storages = value; }
        }

        #endregion

        #region ctor

        public DataModel()
        {
            Init();
        }

        public DataModel(DataModelSource source)
        {
            _dataModelSource = source;
            Init();
        }

        /// <summary>
        /// Called by both constructors so that every collection is non-null from the start; the
        /// setters can still replace any of them, including with null.
        /// </summary>
        void Init()
        {
            _schemas = new SchemaCollection();
            _storages = new StorageCollection();
            _users = new UserCollection();
            _roles = new RoleCollection();
        }
        #endregion


        /// <summary>
        /// Gets the specified Schema object or adds it if not found.
        /// </summary>
        /// <param name="schemaName">Name of the schema.</param>
        public Schema GetOrAddSchema(string schemaName)
        {
            Schema retItem;

            // The indexer throws KeyNotFoundException when no schema has this name, and the catch
            // adds a new one. A later call finds it, provided the new schema's identification
            // carries that name. Names compare case-sensitively.
            try
            {
                retItem = this.Schemas[schemaName];
            }
            catch (KeyNotFoundException)
            {
                retItem = new Schema(schemaName);
                this.Schemas.Add(retItem);
            }
            return retItem;
        }

        /// <summary>
        /// Looks the table up by its owner schema name and its own Name, and returns null when the
        /// schema or the table is missing. A null name throws ArgumentNullException from the
        /// indexer, which is not caught.
        /// </summary>
        public Table FindTable(SchemaOwnedMetadataIdentification tableId)
        {
            Table retItem = null;
            
            try
            {
                retItem = this.Schemas[tableId.OwnerSchemaName].Tables[tableId.Name];
            }
            catch (KeyNotFoundException)
            {
            }
            return retItem;
        }

        /// <summary>
        /// For an item that belongs to a table, such as a column or constraint, finds the owning
        /// table from OwnerSchemaName and OwnerTableName. The result is null when either is
        /// missing.
        /// </summary>
        public Table FindTable(TableOwnedMetadataIdentification tomi)
        {
            Table retItem = null;

            try
            {
                retItem = this.Schemas[tomi.OwnerSchemaName].Tables[tomi.OwnerTableName];
            }
            catch (KeyNotFoundException)
            {
            }
            return retItem;
        }

        /// <summary>
        /// Builds a new sample model and leaves this instance unchanged. The model has one SQL
        /// Server source and one schema with two tables linked by a foreign key, plus a trigger,
        /// two views, two procedures, two functions, three users, two roles and one filegroup.
        /// </summary>
        public DataModel Fabricate()
        {
            // Create the DatabaseSource
            DatabaseSource dbSource = new DatabaseSource(); 
            dbSource.TargetDBMS = TargetDBMS.MSSQLServer; 
            dbSource.SchemaNameSuffix = "%146S";
            dbSource.Name = "Sample Source"; 

            DatabaseConnectionInfo dci = new DatabaseConnectionInfo(); 
            dci.TargetDBMS = TargetDBMS.MSSQLServer;
            dci.ServerName = @"dbhost.example\SQLINST"; 
            dci.DatabaseName = "Bamboo_146S"; 
            dci.UserName = "BRARIVAN70"; 
            dci.Password = "<password>"; 
            dbSource.DatabaseConnection = dci;

            // Create the DataModel
            DataModel dataModel = new DataModel(dbSource);
            dataModel.ProductVersionInfo = new ProductVersionInfo(7, 0, 14, 73, "BrariVan", "Jaboticaba", ReleaseType.Evaluation, 1);


            // Create a Schema
            Schema schema = new Schema("TestSchema");
            dataModel.Schemas.Add(schema);

            // Create a Table    (with Index and PrimaryKeyConstraint)
            Table table1 = schema.AddTable("MyFirstTable");
            // Set before the columns and keys are added, because Column and ForeignKeyConstraint
            // copy their table's target DBMS only when they are constructed.
            table1.TargetDBMS = dbSource.TargetDBMS;
            table1.IsGenerated = true;
            table1.AddColumn(table1.Name + "Id", "int", null, null, "NOT NULL");
            table1.AddColumn(table1.Name + "Name", "varchar", 20, null, "NOT NULL");
            Index idx1 = table1.AddIndex("MyFirstIndex");
            // Columns[1] and Columns[0] are positional lookups, so the order of the AddColumn
            // calls above decides which column the index and the primary key each cover.
            idx1.AddColumn((TableOwnedMetadataIdentification)table1.Columns[1].Identification, SortOrder.Asc, 1);
            PrimaryKeyConstraint pk1 = table1.AddPrimaryKey("MyNewPKConstraint");
            pk1.AddColumn((TableOwnedMetadataIdentification)table1.Columns[0].Identification, SortOrder.Asc, 1);

            // Create a second Table (with ForeignKeyConstraint)
            Table table2 = new Table("TestSchema", "AnotherTable");
            // Unlike table1, which comes from schema.AddTable, this table is built directly and
            // then added to the schema's table collection, which keys it by its identification
            // name.
            table2.Id = 2;
            table2.TargetDBMS = table1.TargetDBMS;
            dataModel.Schemas["TestSchema"].Tables.Add(table2);
            table2.AddColumn(table1.Name + "Name", "varchar", 20, null, "NOT NULL");
            ForeignKeyConstraint fk1 = table2.AddForeignKey(table1, "MyFKConstraintName");
            // A null position lets AddColumn number the column by count, giving 1 here because it
            // is the first foreign-key column.
            fk1.AddColumn((TableOwnedMetadataIdentification)table2.Columns[0].Identification, null);

            // Create a Trigger
            table2.AddTrigger("AnotherTableTI", "create trigger AnotherTableTI on .....");

            // Create Views
            schema.AddView("V_ToAKill",           "select 'A James Bond Movie' from dual");
            schema.AddView("V_FromRussiaWithLove","select 'An older James Bond Movie' from dual");

            // Create Procedures
            schema.AddProcedure("pAssetTag$Add", "hello world");
            schema.AddProcedure("pAssetTag$AssetBag", "goodbye cruel world");

            // Create Functions
            schema.AddFunction("fAssetTag$Add", "hello world");
            schema.AddFunction("fAssetTag$AssetBag", "goodbye cruel world");

            // Create user database users
            dataModel.Users.Add(new User("BrariVanApp"));
            dataModel.Users.Add(new User("BrariVan70"));
            dataModel.Users.Add(new User("BrariVanRpt"));

            // Create user database roles
            dataModel.Roles.Add(new Role("BrarivanBaseObjects"));
            dataModel.Roles.Add(new Role("BrarivanSecurityClient"));

            // assign user roles.
            dataModel.Users["BrariVanApp"].AddRole(dataModel.Roles["BrarivanSecurityClient"].Identification);
            dataModel.Users["BrariVan70"].AddRole(dataModel.Roles["BrarivanBaseObjects"]);

            // assign storages
            dataModel.Storages.Add(new Filegroup("MySQLServerFileGroup"));

            return dataModel;

        }
    }
}
