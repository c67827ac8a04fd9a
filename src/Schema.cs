/*
 * Represents a named schema that owns collections of tables, views, procedures, functions and
 * sequences. Both constructors create all five collections. Each Add method builds a child from
 * the schema's identified name, appends it to the matching collection and returns it for further
 * setup. Tables, views and procedures built this way make their own new Schema for identification
 * rather than pointing at this instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace BrariVan.Deployment.Database.BOM
{
	[SuppressMessage("Microsoft.Maintainability", "CA1502")]
	[Serializable()]
	public class Schema : MetadataItem
	{
		private TableCollection _tables;
		private ViewCollection _views;
		private ProcedureCollection _procedures;
		private FunctionCollection _functions;
		private SequenceCollection _sequences;


		#region Properties
		public TableCollection Tables
		{
			get { return _tables; }
			set { _tables = value; }
		}

		public ViewCollection Views
		{
			get { return _views; }
			set { _views = value; }
		}

		public ProcedureCollection Procedures
		{
			get { return _procedures; }
			set { _procedures = value; }
		}

		public FunctionCollection Functions
		{
			get { return _functions; }
			set { _functions = value; }
		}

		public SequenceCollection Sequences
		{
			get { return _sequences; }
			set { _sequences = value; }
		}
		#endregion


		/// <summary>
		/// Copies Name at the time it runs, so renaming the schema later leaves Identification.Name
		/// unchanged until this runs again.
		/// </summary>
		protected override void SetIdentificationTypeAndName()
		{
			if (Identification != null)
			{
				_identification.MetadataType = MetadataType.Schema;
				Identification.Name = Name;
			}
		}


		#region Initialization Routines
		/// <summary>
		/// Replaces any existing collections with empty ones; the named constructor calls it before
		/// setting Name.
		/// </summary>
		private void Init()
		{
			Tables = new TableCollection();
			Views = new ViewCollection();
			Procedures = new ProcedureCollection();
			Functions = new FunctionCollection();
			Sequences = new SequenceCollection();
		}
		#endregion


		#region Constructors
		/// <summary>
		/// Reference implicitly for Serialization purposes
		/// </summary>
		public Schema()
		{
			Init();
		}


		/// <summary>
		/// Reference implicitly to instantiate Schema with known name
		/// </summary>
		public Schema(string schemaName)
		{
			Init();
			Name = schemaName;
			SetIdentification();
		}
		#endregion


		#region AddTable
		/// <summary>
		/// Convenience method for creating a table and adding it to the Tables collection
		/// </summary>
		/// <returns>The newly created Table</returns>
		public Table AddTable(string tableName)
		{
			// Passes Identification.Name rather than Name, so the new table is tied to the
			// identified schema name.
			Table t = new Table(Identification.Name, tableName);
			Tables.Add(t);
			return t;
		}
		#endregion

		#region AddView
		public View AddView(string viewName, string commandText)
		{
			// Same pattern for views, procedures and functions: the SQL text is handed to the
			// child unchanged.
			View view = new View(Identification.Name, viewName, commandText);
			Views.Add(view);
			return view;
		}
		#endregion


		#region AddProcedure
		public Procedure AddProcedure(string ProcedureName, string commandText)
		{
			Procedure procedure = new Procedure(Identification.Name, ProcedureName, commandText);
			Procedures.Add(procedure);
			return procedure;
		}

		#endregion

		#region AddFunction
		public Function AddFunction(string FunctionName, string commandText)
		{
			Function function = new Function(Identification.Name, FunctionName, commandText);
			Functions.Add(function);
			return function;
		}
		#endregion
	}
}
