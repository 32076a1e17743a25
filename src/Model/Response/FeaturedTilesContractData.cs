namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// A tile of a featured or recommended swimlane.
	/// </summary>
	public class FeaturedTilesContractData
	{
		public string ItemId { get; set; }

		public string Title { get; set; }
	}
}
