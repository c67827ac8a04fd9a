/*
 * Holds one SQL statement with its own timing statistics and error list. StartClock and StopClock
 * bracket a run and fill ExecutionStatistics. PerformRuntimeSubstitutions fills positional
 * placeholders and keeps the original text. ErasePasswordFromRuntimeSubstitutions acts only after
 * that original is held, re-rendering it with a masked password. CreateLogEntry then writes the
 * text followed by the statistics entry.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace BrariVan.Deployment.Database.BOM
{
	[Serializable()]
	[SuppressMessage("Microsoft.Usage", "CA2214")]
	public class SqlCommand
	{
		private string _holdCommandText;
		private string _systemCulture = null;
		private string _databaseEnvironmentSuffix = null;
		private string _tablespaceName = null;
		private bool _shouldPerformGlobalSubtitution;
		private string _commandText;
		private ExecutionStatistics _executionStatistics;
		private List<SqlCommandError> _errors;
		/// <summary>
		/// A command whose text starts with this prefix gets substitutions even when the global
		/// flag is off.
		/// </summary>
		private static string _runtimeSubstitutionTriggerString = @"-- Runtime Substitution Required";


		public void SetShouldPerformGlobalSubtitution(bool flagValue)
		{
			_shouldPerformGlobalSubtitution = flagValue;
		}

		private string nl = Environment.NewLine;

		public string CommandText
		{
			get
			{
				return _commandText;
			}
			set
			{
				_commandText = value;
			}
		}


		public string CommandTextStrippedOfParameters
		{
			get
			{
				string s = _commandText;
				// Rewrites placeholders {0} through {10} to CurlyBrace0 through CurlyBrace10, e.g.
				// "X{3}" becomes "XCurlyBrace3". Other braces are left as they are.
				for (int i = 0; i <= 10; i++)
					s = s.Replace("{" + i + "}", "CurlyBrace" + i);

				return s;
			}
		}


		public ExecutionStatistics ExecutionStatistics
		{
			get
			{
				// Created on first read, so StartClock and StopClock always find an instance.
				if (_executionStatistics == null)
					_executionStatistics = new ExecutionStatistics();

				return _executionStatistics;
			}
			set
			{
				_executionStatistics = value;
			}
		}


		public List<SqlCommandError> Errors
		{
			get
			{
				return _errors;
			}
			set
			{
				if (_errors == null)
					_errors = new List<SqlCommandError>();

				_errors = value;
			}
		}


		public SqlCommand()
		{ }


		public SqlCommand(string commandText)
		{
			_commandText = commandText;
		}


		public SqlCommand(string commandText, string commentText)
		{
			_commandText = commandText;
		}


		public void StartClock()
		{
			ExecutionStatistics.BeginDateTime = DateTime.Now;
			// Each StartClock counts one more run and clears the error count left from a prior
			// run.
			ExecutionStatistics.CommandCount++;
			ExecutionStatistics.ErrorCount = 0;
		}


		public void PerformRuntimeSubstitutions(string systemCulture, string databaseEnvironmentSuffix, string databaseEnvironmentUserPassword, string tablespaceName)
		{
			// The format arguments are {0} a literal "{0}" (so that placeholder survives), {1}
			// "T", {2} culture, {3} environment suffix, {4} password and {5} tablespace. For
			// example, "USER{3}" with suffix "_QA" becomes "USER_QA". An unescaped brace or an
			// index above 5 makes String.Format throw FormatException.
			if (CommandText != String.Empty)
				if (_shouldPerformGlobalSubtitution || CommandText.StartsWith(_runtimeSubstitutionTriggerString))
				{
					// Save the current text and replace it with substitutions
					_holdCommandText = string.Copy(CommandText);
					_systemCulture = systemCulture;
					_databaseEnvironmentSuffix = databaseEnvironmentSuffix;
					_tablespaceName = tablespaceName;
					CommandText = String.Format(CommandText, "{0}", "T", _systemCulture, _databaseEnvironmentSuffix, databaseEnvironmentUserPassword, _tablespaceName);
				}
		}


		public void ErasePasswordFromRuntimeSubstitutions()
		{
			// Formats the held original again with asterisks in slot {4}, replacing the text that
			// carries the real password.
			if (!String.IsNullOrEmpty(_holdCommandText))
			{
				if (_shouldPerformGlobalSubtitution || CommandText.StartsWith(_runtimeSubstitutionTriggerString))
					CommandText = String.Format(_holdCommandText, "{0}", "T", _systemCulture, _databaseEnvironmentSuffix, "********", _tablespaceName);
			}
		}


		public DateTime StopClock(int returnCode, int errorCount)
		{
			ExecutionStatistics.EndDateTime = DateTime.Now;
			ExecutionStatistics.ResultCode = returnCode;
			ExecutionStatistics.ErrorCount = errorCount;

			return ExecutionStatistics.EndDateTime;
		}


		public void AddError(string code, string message)
		{
			if (Errors == null)
				_errors = new List<SqlCommandError>();
			Errors.Add(new SqlCommandError(code, message));
		}


		public void AddError(string code, string message, string details)
		{
			if (Errors == null)
				_errors = new List<SqlCommandError>();
			Errors.Add(new SqlCommandError(code, message, details));
		}

		public string CreateLogEntry()
		{
			string s;

			// A command with no error list logs its text as is. Once an error is added,
			// placeholders are rewritten via CommandTextStrippedOfParameters and each error is
			// listed.
			if (_errors == null)
				s = CommandText + nl + ExecutionStatistics.MinimalLogEntry();
			else
				s = CommandTextStrippedOfParameters + nl + ExecutionStatistics.ErrorLogEntry(Errors);

			return s;
		}

	}
}
