namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// Where the multiplayer server of a route or event is reached.
	/// </summary>
	public class MultiplayerEndpointContractData
	{
		public string Host { get; set; }

		public int Port { get; set; }
	}
}
