namespace SoldeTia.Bff.Model.Response
{
	using System.Collections.Generic;

	/// <summary>
	/// The authenticated user's training zones.
	/// </summary>
	public class AllUserZonesContractData
	{
		public List<int> PowerZones { get; set; }
	}
}
