namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// A single event, with whether the authenticated user is registered to it.
	/// </summary>
	public class EventDetailContractData
	{
		public string Id { get; set; }

		public string Name { get; set; }

		public bool IsRegistered { get; set; }
	}
}
