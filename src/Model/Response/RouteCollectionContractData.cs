namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// A named collection of routes.
	/// </summary>
	public class RouteCollectionContractData
	{
		public string Slug { get; set; }

		public string Name { get; set; }
	}
}
