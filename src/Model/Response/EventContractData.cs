namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// An event as listed by the event endpoints.
	/// </summary>
	public class EventContractData
	{
		public string Id { get; set; }

		public string Name { get; set; }
	}
}
