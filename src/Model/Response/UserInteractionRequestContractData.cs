namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// A friend request between two users.
	/// </summary>
	public class UserInteractionRequestContractData
	{
		public string Id { get; set; }

		public string ToFirebaseUid { get; set; }
	}
}
