/*
 * Groups an ordered list of SqlCommand objects under one deployment step, with begin and end
 * comment text. It also keeps a running ExecutionStatistics total, which callers grow by passing
 * each command's statistics to AccumulateStats. The begin and end log entries wrap the comment
 * bodies in SQL block comments.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace BrariVan.Deployment.Database.BOM
{
	[Serializable()]
	[SuppressMessage("Microsoft.Usage", "CA2214")]
	public class DeploymentCommand
	{
		private string _beginCommentBody;
		private string _endCommentBody;
		private string _executeInAlternateDatabaseName;
		private List<SqlCommand> _sqlCommands;
		private ExecutionStatistics _executionStatistics;


		public string BeginCommentBody
		{
			get { return _beginCommentBody; }
			set { _beginCommentBody = value; }
		}


		public string EndCommentBody
		{
			get { return _endCommentBody; }
			set { _endCommentBody = value; }
		}


		public string ExecuteInAlternateDatabaseName
		{
			get { return _executeInAlternateDatabaseName; }
			set { _executeInAlternateDatabaseName = value; }
		}


		public List<SqlCommand> SqlCommands
		{
			get { return _sqlCommands; }
			set { _sqlCommands = value; }
		}


		public ExecutionStatistics ExecutionStatistics
		{
			get { return _executionStatistics; }
			set { _executionStatistics = value; }
		}


		public DeploymentCommand()
		{
			_sqlCommands = new List<SqlCommand>();
			_executionStatistics = new ExecutionStatistics();
		}


		/// <summary>
		/// Delegates to ExecutionStatistics.Accumulate, so the total keeps the earliest begin, the
		/// latest end, summed counts and the highest result code.
		/// </summary>
		public void AccumulateStats(ExecutionStatistics stats)
		{
			ExecutionStatistics.Accumulate(stats);
		}


		public string CreateBeginLogEntry()
		{
			return "/* " + BeginCommentBody + " */";
		}


		public string CreateEndLogEntry()
		{
			return "/* " + EndCommentBody + " */";
		}
	}
}
