using System;

namespace LORVIRA.Wiser.Common.Util
{
	/// <summary>
	/// Wraps an earlier error: the two-argument constructor hands innerException to the base class,
	/// so each cause stays reachable through InnerException and the chain can be followed back.
	/// </summary>
	public class ChainingException : System.ApplicationException
	{

		#region CONSTRUCTORS
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public ChainingException() {
		}

		/// <summary>
		/// Constructor taking <paramref name="message"/> as parameter.
		/// </summary>
		/// <param name="message">
		/// An <see cref="System.String"/> object describing this exception.
		/// </param>
		public ChainingException(string message) : base(message) {
		}

		/// <summary>
		/// Constructor taking <paramref name="message"/> and 
		/// <paramref name="innerException"/> as parameters.
		/// </summary>
		/// <param name="message">
		/// An <see cref="System.String"/> object describing this exception.
		/// </param>
		/// <param name="innerException">
		/// An <see cref="System.Exception"/> that is the 
		/// <i>previous</i> link in the chain.
		/// </param>
		public ChainingException(string message, Exception innerException)
			: base(message, innerException) {
		}
		#endregion
	}
}
