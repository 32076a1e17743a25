namespace SoldeTia.Bff.Client.Model.Exceptions
{
	using System.Net;

	/// <summary>
	/// The BFF answered with a status code that is not a success.
	/// </summary>
	public class BffApiException : BffException
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="statusCode">Stavový kód odpovědi</param>
		public BffApiException(HttpStatusCode statusCode)
			: base($"BFF responded with status code {(int)statusCode} ({statusCode})")
		{
			StatusCode = statusCode;
		}

		/// <summary>
		/// Status code of the failed response
		/// </summary>
		public HttpStatusCode StatusCode { get; }
	}
}
