/*
 * Holds one deployment script: its file name, target DBMS, data model source, the
 * DeploymentCommand list it carries and a script-level ExecutionStatistics total.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using BrariVan.Deployment.Common;

namespace BrariVan.Deployment.Database.BOM
{
	[Serializable()]
	[SuppressMessage("Microsoft.Usage", "CA2214")]
	public class DeploymentScript
	{
		private string _fileName;
		private TargetDBMS _targetDBMS;
		private DataModelSource _datamodelSource;
		private ExecutionStatistics _executionStatistics;
		private List<DeploymentCommand> _deploymentCommands;


		public string FileName
		{
			get { return _fileName; }
			set { _fileName = value; }
		}


		public TargetDBMS TargetDBMS
		{
			get { return _targetDBMS; }
			set { _targetDBMS = value; }
		}


		public DataModelSource DatamodelSource
		{
			get { return _datamodelSource; }
			set { _datamodelSource = value; }
		}


		public ExecutionStatistics ExecutionStatistics
		{
			get { return _executionStatistics; }
			set { _executionStatistics = value; }
		}


		public List<DeploymentCommand> DeploymentCommands
		{
			get { return _deploymentCommands; }
			set { _deploymentCommands = value; }
		}


		/// <summary>
		/// The command list and the statistics are created here, so callers can add commands and
		/// accumulate totals at once. The file name, DBMS and data model source stay at their
		/// defaults until assigned.
		/// </summary>
		public DeploymentScript()
		{
			_deploymentCommands = new List<DeploymentCommand>();
			_executionStatistics = new ExecutionStatistics();
		}
	}
}
