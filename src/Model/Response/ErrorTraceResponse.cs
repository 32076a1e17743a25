namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// Error body the BFF sends with a 422 or 500 response.
	/// </summary>
	public class ErrorTraceResponse
	{
		public string Message { get; set; }

		public string TraceId { get; set; }
	}
}
