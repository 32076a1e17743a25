namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// Envelope the event detail arrives in.
	/// </summary>
	public class EventDetailContractDataWrapper
	{
		public EventDetailContractData Data { get; set; }
	}
}
