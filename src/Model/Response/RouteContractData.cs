namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// A route as listed by the route endpoints.
	/// </summary>
	public class RouteContractData
	{
		public int Id { get; set; }

		public string Name { get; set; }
	}
}
