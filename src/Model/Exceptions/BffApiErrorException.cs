namespace SoldeTia.Bff.Client.Model.Exceptions
{
	using System.Net;
	using SoldeTia.Bff.Model.Response;

	/// <summary>
	/// The BFF answered 422 or 500; the error trace it sent is kept when it could be read.
	/// </summary>
	public class BffApiErrorException : BffApiException
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="statusCode">Stavový kód odpovědi</param>
		/// <param name="error">Popis chyby, null když nešel přečíst</param>
		public BffApiErrorException(HttpStatusCode statusCode, ErrorTraceResponse? error)
			: base(statusCode)
		{
			Error = error;
		}

		/// <summary>
		/// Error trace of the response, null when the body could not be read
		/// </summary>
		public ErrorTraceResponse? Error { get; }
	}
}
