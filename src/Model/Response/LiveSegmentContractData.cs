namespace SoldeTia.Bff.Model.Response
{
	using System.Collections.Generic;

	/// <summary>
	/// The live segments of a route.
	/// </summary>
	public class LiveSegmentContractData
	{
		public int RouteId { get; set; }

		public List<string> SegmentNames { get; set; }
	}
}
