namespace SoldeTia.Bff.Model.Response
{
	using System.Collections.Generic;

	/// <summary>
	/// A route collection with the routes it holds.
	/// </summary>
	public class RouteCollectionDetailContractData
	{
		public string Slug { get; set; }

		public string Name { get; set; }

		public List<RouteContractData> Routes { get; set; }
	}
}
