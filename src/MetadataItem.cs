/*
 * Base for every named database object in the model. Each item carries an identification whose
 * subtype records its owners; one of the SetIdentification overloads creates it, depending on
 * whether the owner is nothing, a schema, a table, a column or a constraint. Subclasses override
 * SetIdentificationTypeAndName to stamp their type, and the Name setter calls it so that the
 * identification's name follows the item's. Equality, hashing and ordering all go through GetKey,
 * the identification's ToString, so two items match when their type, owner path and name match.
 */
using System;
using System.Collections.Generic;
using BrariVan.Deployment.Common;


namespace BrariVan.Deployment.Database.BOM
{
    public abstract class MetadataItem : PersistentObject, IComparable
    {
        #region Protected Members
        protected string _name;
        protected bool _isGenerated;
        protected TargetDBMS _targetDBMS;
        protected int _internalId;
        private string _definition;
        protected string _storageDetail;                             // e.g. filegroup name in Erwin
        protected MetadataIdentification _identification;
        protected List<ObjectLevelGrant> _objectLevelGrants;       // collection of actual grant statements (as opposed to being only implied by Erwin data dictionary)
        #endregion
        #region Public Properties
        /// <summary>
        /// Setting Name before any identification exists changes only the field; SetIdentification
        /// copies it later.
        /// </summary>
        public string Name { get { return _name; } set { _name = value; SetIdentificationTypeAndName(); } }
        public bool IsGenerated { get { return _isGenerated; } set { _isGenerated = value; } }
        public TargetDBMS TargetDBMS { get { return _targetDBMS; } set { _targetDBMS = value; } }
        public int InternalId { get { return _internalId; } set { _internalId = value; } }
        protected string Definition { get { return _definition; } set { _definition = value; } }
        public string StorageDetail { get { return this._storageDetail; } set { this._storageDetail = value; } }
        public MetadataIdentification Identification { get { return _identification; } set { _identification = value; } }
        public List<ObjectLevelGrant> ObjectLevelGrants { get { return _objectLevelGrants; } set { _objectLevelGrants = value; } }
        #endregion

        /// <summary>
        /// ObjectLevelGrants stays null until this runs or the setter is used, and both AddGrant
        /// overloads need the list.
        /// </summary>
        protected void InitObjectLevelGrants()
        {
            _objectLevelGrants = new List<ObjectLevelGrant>();
        }

        public MetadataItem(int id)
        {
            _internalId = id;
        }

        protected MetadataItem()
        {
            _internalId = 0;
        }

        /// <summary>
        /// This base version copies only the name; overrides also set the metadata type. It runs
        /// from the Name setter, so it can be called while a constructor is still filling fields.
        /// </summary>
        protected virtual void SetIdentificationTypeAndName()
        {
            if (Identification != null)
            {
                Identification.Name = Name;
            }
        }

        /// <summary>
        /// For items without an owner, this creates a plain MetadataIdentification if none exists
        /// and then stamps type and name.
        /// </summary>
        protected void SetIdentification()
        {
            if (Identification == null)
            {
                Identification = new MetadataIdentification();
            }
            SetIdentificationTypeAndName();
        }

        /// <summary>
        /// Creates a SchemaOwnedMetadataIdentification only if none exists. An existing
        /// identification of another type is kept, in which case the as cast gives null and the
        /// assignment throws NullReferenceException.
        /// </summary>
        protected void SetIdentification(Schema ownerSchema)
        {
            if (Identification == null)
            {
                Identification = new SchemaOwnedMetadataIdentification();
            }
            SetIdentificationTypeAndName();
            (Identification as SchemaOwnedMetadataIdentification).OwnerSchemaName = ownerSchema.Name;
        }

        /// <summary>
        /// The owner table's identification must be schema-owned, since its schema name is copied.
        /// For example, table Orders in schema dbo gives OwnerTableName Orders and OwnerSchemaName
        /// dbo.
        /// </summary>
        protected void SetIdentification(Table ownerTable)
        {
            if (Identification == null)
            {
                Identification = new TableOwnedMetadataIdentification();
            }
            SetIdentificationTypeAndName();
            (Identification as TableOwnedMetadataIdentification).OwnerTableName = ownerTable.Name;
            (Identification as TableOwnedMetadataIdentification).OwnerSchemaName = (ownerTable.Identification as SchemaOwnedMetadataIdentification).OwnerSchemaName;
        }

        /// <summary>
        /// Copies the column's name, plus the table and schema names from the column's
        /// identification, which must be table-owned.
        /// </summary>
        protected void SetIdentification(Column ownerColumn)
        {
            if (_identification == null)
            {
                _identification = new ColumnOwnedMetadataIdentification();
            }
            SetIdentificationTypeAndName();
            (Identification as ColumnOwnedMetadataIdentification).OwnerColumnName = ownerColumn.Name;
            (Identification as ColumnOwnedMetadataIdentification).OwnerTableName = (ownerColumn.Identification as TableOwnedMetadataIdentification).OwnerTableName;
            (Identification as ColumnOwnedMetadataIdentification).OwnerSchemaName = (ownerColumn.Identification as SchemaOwnedMetadataIdentification).OwnerSchemaName;
        }

        /// <summary>
        /// Also records the owning constraint's metadata type. The constraint's identification must
        /// be table-owned to supply the table and schema names.
        /// </summary>
        protected void SetIdentification(ConstraintMetadata ownerConstraint)
        {
            if (_identification == null)
            {
                _identification = new ConstraintOwnedMetadataIdentification();
            }
            SetIdentificationTypeAndName();
            (Identification as ConstraintOwnedMetadataIdentification).OwnerConstraintName = ownerConstraint.Name;
            (Identification as ConstraintOwnedMetadataIdentification).OwnerConstraintType = ownerConstraint.Identification.MetadataType;
            (Identification as ConstraintOwnedMetadataIdentification).OwnerTableName = (ownerConstraint.Identification as TableOwnedMetadataIdentification).OwnerTableName;
            (Identification as ConstraintOwnedMetadataIdentification).OwnerSchemaName = (ownerConstraint.Identification as SchemaOwnedMetadataIdentification).OwnerSchemaName;
        }

        #region Identification Helpers
        /// <summary>
        /// Throws NullReferenceException when no identification is set. The text depends on the
        /// identification subtype; a column key, for example, includes the schema and table names.
        /// </summary>
        public string GetKey()
        {
            return Identification.ToString();
        }
        #endregion

        /// <summary>
        /// Compares keys only, so two distinct objects with the same type, owners and name are
        /// equal whatever their other properties.
        /// </summary>
        public override bool Equals(object obj)
        {
            MetadataItem other = obj as MetadataItem;
            return other != null && GetKey().Equals(other.GetKey());
        }

        /// <summary>
        /// The hash follows the key, so renaming an item changes its hash; rename it only while it
        /// is outside any hash-based set or dictionary.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetKey().GetHashCode();
        }

        /// <summary>
        /// Builds a grant from this item's and the role's identifications and appends it. The role
        /// needs an identification, and the grant list must exist.
        /// </summary>
        public ObjectLevelGrant AddGrant(Role r, PermissionType pt)
        {
            ObjectLevelGrant olg = new ObjectLevelGrant(this.Identification, r.Identification, pt);
            ObjectLevelGrants.Add(olg);
            return olg;
        }

        public ObjectLevelGrant AddGrant(Role r, List<PermissionType> ptl)
        {
            ObjectLevelGrant olg = new ObjectLevelGrant(this.Identification, r.Identification, ptl);
            ObjectLevelGrants.Add(olg);
            return olg;
        }

        /// <summary>
        /// Adds permissions in a fixed order: SELECT, INSERT, UPDATE, DELETE, EXECUTE. For example,
        /// (true, false, true, false, false) gives [SELECT, UPDATE], and all false gives an empty
        /// list.
        /// </summary>
        public List<PermissionType> GetPermissionsList(bool select, bool insert,bool update, bool delete, bool execute)
        {
            List<PermissionType> retList = new List<PermissionType>(5);
            if (select) { retList.Add(PermissionType.SELECT); }
            if (insert) { retList.Add(PermissionType.INSERT); }
            if (update) { retList.Add(PermissionType.UPDATE); }
            if (delete) { retList.Add(PermissionType.DELETE); }
            if (execute) { retList.Add(PermissionType.EXECUTE); }
            return retList;
        }

        /// <summary>
        /// String.CompareTo compares the keys using the current culture. obj must be a
        /// MetadataItem, since a null from the as cast throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            return GetKey().CompareTo((obj as MetadataItem).GetKey());
        }
    }
}
