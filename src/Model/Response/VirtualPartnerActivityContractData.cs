namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// The recorded activity of a virtual partner.
	/// </summary>
	public class VirtualPartnerActivityContractData
	{
		public string ActivityId { get; set; }

		public string Username { get; set; }
	}
}
