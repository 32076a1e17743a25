namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// A notification of the authenticated user.
	/// </summary>
	public class NotificationContractData
	{
		public string Id { get; set; }

		public string Title { get; set; }

		public bool Seen { get; set; }
	}
}
