namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// An invitation of the authenticated user to an event.
	/// </summary>
	public class EventInvitationContractData
	{
		public string Id { get; set; }

		public string EventId { get; set; }
	}
}
