namespace SoldeTia.Bff.Client.Model.Exceptions
{
	using System;

	/// <summary>
	/// An operation failed on the client's side, before or while it was sent; the cause is the
	/// inner exception.
	/// </summary>
	public class BffClientException : BffException
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="operationId">Id operace</param>
		/// <param name="message">Chybová hláška</param>
		/// <param name="innerException">Vnitřní výjimka</param>
		public BffClientException(string operationId, string message, Exception innerException)
			: base(message, innerException)
		{
			OperationId = operationId;
		}

		/// <summary>
		/// Id of the operation that failed
		/// </summary>
		public string OperationId { get; }
	}
}
