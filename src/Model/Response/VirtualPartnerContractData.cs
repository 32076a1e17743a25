namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// A recorded ride of a route that can be ridden against.
	/// </summary>
	public class VirtualPartnerContractData
	{
		public string ActivityId { get; set; }

		public string Username { get; set; }
	}
}
