namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// A reward in the spotlight.
	/// </summary>
	public class SpotlightRewardContractData
	{
		public string Id { get; set; }

		public string Name { get; set; }
	}
}
