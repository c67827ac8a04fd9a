/*
 * Records command and error counts, begin and end timestamps, elapsed seconds and a result code
 * for one command, or for a group through Accumulate. It formats these as SQL line-comment log
 * entries. Setting either timestamp recomputes ElapsedSeconds from the two stamps.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace BrariVan.Deployment.Database.BOM
{
	[Serializable()]
	[SuppressMessage("Microsoft.Usage", "CA2214")]
	public class ExecutionStatistics
	{
		private int _commandCount;
		private int _errorCount;
		private DateTime _beginDateTime;
		private DateTime _endDateTime;
		private double _elapsedSeconds;
		private int _resultCode;
		private string nl = Environment.NewLine;


		#region Properties
		public int CommandCount
		{
			get { return _commandCount; }
			set { _commandCount = value; }
		}

		public int ErrorCount
		{
			get { return _errorCount; }
			set { _errorCount = value; }
		}

		public DateTime BeginDateTime
		{
			get { return _beginDateTime; }
			set { _beginDateTime = value; ComputeElapsedSeconds(); }
		}

		public DateTime EndDateTime
		{
			get { return _endDateTime; }
			set { _endDateTime = value; ComputeElapsedSeconds(); }
		}

		private void ComputeElapsedSeconds()
		{
			_elapsedSeconds = _endDateTime.Subtract(_beginDateTime).TotalSeconds;
		}

		public double ElapsedSeconds
		{
			get { return _elapsedSeconds; }
			// Any value assigned here is replaced by EndDateTime minus BeginDateTime in seconds,
			// so the stored value always follows the two timestamps.
			set { _elapsedSeconds = value; ComputeElapsedSeconds(); }
		}

		public int ResultCode
		{
			get { return _resultCode; }
			set { _resultCode = value; }
		}
		#endregion


		#region Accumulate
		public void Accumulate(ExecutionStatistics statsToAdd)
		{
			// DateTime.MinValue marks an unset stamp, so the first merge adopts the incoming
			// begin. Later merges keep the earliest, e.g. 10:05 then 10:00 leaves 10:00.
			if (BeginDateTime == DateTime.MinValue || statsToAdd.BeginDateTime < BeginDateTime)
				BeginDateTime = statsToAdd.BeginDateTime;

			if (EndDateTime == DateTime.MinValue || statsToAdd.EndDateTime > EndDateTime)
				EndDateTime = statsToAdd.EndDateTime;

			ElapsedSeconds += statsToAdd.ElapsedSeconds;
			CommandCount += statsToAdd.CommandCount;
			ErrorCount += statsToAdd.ErrorCount;

			// The merged result code is the highest one seen, e.g. merging 0, 2 and 1 leaves 2.
			if (statsToAdd.ResultCode > ResultCode)
				ResultCode = statsToAdd.ResultCode;
		}
		#endregion

		public string MinimalLogEntry()
		{
			string s;
			if (ErrorCount == 0)
				s = "-- ok";
			else
				s = string.Format("-- ResultCode: {0}, ErrorCount={1}",
						ResultCode,
						ErrorCount);

			return s;
		}


		public string ErrorLogEntry(List<SqlCommandError> sqlErrors)
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendLine();

			if (CommandCount > 0)
				sb.AppendFormat("-- CommandCount: {0}\r\n", CommandCount);

			if (ErrorCount == 0)
				sb.AppendLine("-- ok");
			else
			{
				sb.AppendFormat("-- ResultCode: {0}, ErrorCount={1}",
						ResultCode,
						ErrorCount);

				// Errors are numbered from zero in list order, each on its own line after the
				// ResultCode line.
				for (int i = 0; i < sqlErrors.Count; i++)
					sb.AppendFormat("\r\n-- Error {0}: Code={1} Mess={2}", i, sqlErrors[i].ErrorCode, sqlErrors[i].ErrorMessage);
			}

			return sb.ToString();
		}


		public string SummaryLogEntry()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendLine();

			if (CommandCount > 0)
				sb.AppendFormat("-- CommandCount = {0}\r\n", CommandCount);

			// The short "--ok" form appears only for exactly one command with no errors; zero or
			// several commands get the full line. The ########.00 format drops a leading zero, so
			// 0.25 seconds prints as .25 and 3.5 prints as 3.50.
			if (ErrorCount == 0 && CommandCount == 1)
				sb.AppendLine("--ok");
			else
				sb.AppendFormat("-- ResultCode = {0}, ErrorCount = {1}, Elapsed Secs = {2:########.00}\r\n", ResultCode, ErrorCount, ElapsedSeconds);

			return sb.ToString();
		}
	}
}
