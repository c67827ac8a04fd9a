/*
 * Holds one error reported for a SqlCommand: a code, a message and optional details.
 * ExecutionStatistics.ErrorLogEntry prints only the code and message. The two-argument constructor
 * leaves the details null.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace BrariVan.Deployment.Database.BOM
{
	/// <summary>
	/// Represents a SQL Error that may have been incurred during the execution of a sql command.
	/// </summary>
	[SuppressMessage("Microsoft.Usage", "CA2214")]
	[Serializable()]
	public class SqlCommandError
	{
		private string _errorCode;
		private string _errorMessage;
		private string _errorMessageDetails;

		public string ErrorCode
		{
			get { return _errorCode; }
			set { _errorCode = value; }
		}

		public string ErrorMessage
		{
			get { return _errorMessage; }
			set { _errorMessage = value; }
		}

		public string ErrorMessageDetails
		{
			get { return _errorMessageDetails; }
			set { _errorMessageDetails = value; }
		}

		/// <summary>
		/// Parameterless so a serializer can create the object and fill it through the setters.
		/// </summary>
		public SqlCommandError()
		{ }

		public SqlCommandError(string code, string message)
		{
			ErrorCode = code;
			ErrorMessage = message;
		}

		public SqlCommandError(string code, string message, string details)
		{
			ErrorCode = code;
			ErrorMessage = message;
			ErrorMessageDetails = details;
		}
	}
}
