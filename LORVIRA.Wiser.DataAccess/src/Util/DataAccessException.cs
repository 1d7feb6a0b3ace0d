using System;
using LORVIRA.Wiser.Common.Util;

namespace LORVIRA.Wiser.DataAccess.Util
{
	/// <summary>
	/// Thrown by the data access layer; the two-argument form keeps the cause in the chain.
	/// </summary>
	public class DataAccessException : ChainingException
	{
		public DataAccessException(string message) : base(message)
		{
		}

		public DataAccessException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
