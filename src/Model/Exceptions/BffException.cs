namespace SoldeTia.Bff.Client.Model.Exceptions
{
	using System;

	/// <summary>
	/// Base error type of the client library; it only passes message and inner exception to
	/// Exception and adds no state.
	/// </summary>
	public class BffException : Exception
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public BffException()
		{
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="message">Chybová hláška</param>
		public BffException(string message) 
			: base(message)
		{
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="message">Chybová hláška</param>
		/// <param name="innerException">Vnitřní výjimka</param>
		public BffException(string message, Exception innerException) :
			base(message, innerException)
		{
		}
	}
}
