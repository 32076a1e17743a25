namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// A single route with its details.
	/// </summary>
	public class RouteDetailContractData
	{
		public int Id { get; set; }

		public string Name { get; set; }
	}
}
