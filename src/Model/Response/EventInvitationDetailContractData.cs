namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// An event invitation with the event it invites to.
	/// </summary>
	public class EventInvitationDetailContractData
	{
		public string Id { get; set; }

		public EventContractData Event { get; set; }
	}
}
