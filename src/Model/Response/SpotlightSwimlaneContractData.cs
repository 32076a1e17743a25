namespace SoldeTia.Bff.Model.Response
{
	using System.Collections.Generic;

	/// <summary>
	/// The static spotlight swimlane.
	/// </summary>
	public class SpotlightSwimlaneContractData
	{
		public List<FeaturedTilesContractData> Tiles { get; set; }
	}
}
