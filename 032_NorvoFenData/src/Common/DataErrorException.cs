using System;

namespace NorvoFen.Data.Common
{
	/// <summary>
	/// Wird geworfen, wenn eine Datenzugriffs-Operation fehlschlägt.
	/// </summary>
	/// <seealso cref="System.Exception" />
	public class DataErrorException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DataErrorException"/> class.
		/// </summary>
		public DataErrorException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataErrorException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public DataErrorException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataErrorException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="inner">The inner.</param>
		public DataErrorException(string message, Exception inner) :
			base(message, inner)
		{
		}
	}
}
