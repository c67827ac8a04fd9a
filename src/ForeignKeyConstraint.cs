/*
 * Models a foreign key on a table: the referenced constraint, an optional index, the ordered
 * foreign-key columns and four referential actions. Both constructors run Initialize, so Columns
 * is never null on a new object and every action starts as Restrict. The identification is
 * table-owned and built from the table passed to the constructor. Each added column is stored as a
 * clone of its identification.
 */
using System;
using System.Collections.Generic;

namespace BrariVan.Deployment.Database.BOM
{
    public class ForeignKeyConstraint : ConstraintMetadata
    {
         #region Private Members
        private ReferentialIntegrityAction _parentDeleteAction;
        private ReferentialIntegrityAction _parentUpdateAction;
        private ReferentialIntegrityAction _childInsertAction;
        private ReferentialIntegrityAction _childUpdateAction;
        #endregion

        #region Public Properties
        public ReferentialIntegrityAction ParentDeleteAction { get { return _parentDeleteAction; } set { _parentDeleteAction = value; } }
        public ReferentialIntegrityAction ParentUpdateAction { get { return _parentUpdateAction; } set { _parentUpdateAction = value; } }
        public ReferentialIntegrityAction ChildInsertAction { get { return _childInsertAction; } set { _childInsertAction = value; } }
        public ReferentialIntegrityAction ChildUpdateAction { get { return _childUpdateAction; } set { _childUpdateAction = value; } }
        #endregion


        #region Key Members
        TableOwnedMetadataIdentification _index;
        TableOwnedMetadataIdentification _referencesConstraint;
        List<ForeignKeyColumn> _columns;
        #endregion

        #region Key Properties
        /// <summary>
        /// Index and ReferencesConstraint are identifications, not objects. Finding the table that
        /// owns one goes through DataModel.FindTable.
        /// </summary>
        public TableOwnedMetadataIdentification Index { get { return this._index; } set { this._index = value; } }
        public TableOwnedMetadataIdentification ReferencesConstraint { get { return _referencesConstraint; } set { _referencesConstraint = value; } }
        public List<ForeignKeyColumn> Columns { get { return _columns; } set { _columns = value; } }
        #endregion

        public ForeignKeyConstraint()
        {
            Initialize();
        }


        public ForeignKeyConstraint(Table existingTable, TableOwnedMetadataIdentification ReferencesConstraint, string constraintName)
        {
            this.Name = constraintName;
            this.TargetDBMS = existingTable.TargetDBMS;
            this.Initialize();
            // The table's Identification must be a SchemaOwnedMetadataIdentification, or reading
            // its schema name throws. Name was set above, so the new identification picks it up
            // here.
            this.SetIdentification(existingTable);
            // The parameter has the same name as the property, so this.ReferencesConstraint is the
            // property and the bare name is the argument.
            this.ReferencesConstraint = ReferencesConstraint;
        }

        private void Initialize()
        {
            Columns = new List<ForeignKeyColumn>();
            ParentDeleteAction = ReferentialIntegrityAction.Restrict;
            ParentUpdateAction = ReferentialIntegrityAction.Restrict;
            ChildInsertAction = ReferentialIntegrityAction.Restrict;
            ChildUpdateAction = ReferentialIntegrityAction.Restrict;
        }

        public void AddColumn(TableOwnedMetadataIdentification columnIdentification, int? position)
        {
            // MemberwiseClone keeps the runtime type, so the cast back holds. columnIdentification
            // must not be null.
            ForeignKeyColumn fkColumn = new ForeignKeyColumn((TableOwnedMetadataIdentification)columnIdentification.Clone());
            this.Columns.Add(fkColumn);
            // With no position, the count after the Add is used, so unnumbered columns get 1, 2, 3
            // in turn. Mixing in explicit positions can give two columns the same number: an
            // explicit 2 followed by an unnumbered second column also yields 2.
            if (position.HasValue)
            {
                fkColumn.Position = position.Value; 
            }
            else
            {
             fkColumn.Position = this.Columns.Count;
            }
        }

        /// <summary>
        /// Stamps the ForeignKeyConstraint type and the current name; it does nothing before
        /// SetIdentification has created the identification.
        /// </summary>
        protected override void SetIdentificationTypeAndName()
        {
            if (Identification != null)
            {
                Identification.MetadataType = MetadataType.ForeignKeyConstraint;
                Identification.Name = Name;
            }
        }
    }
}
