namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// Body of a friend request; the sender is the authenticated user, so only the recipient is in it.
	/// </summary>
	public class SendFriendRequestModel
	{
		public SendFriendRequestModel(string toFirebaseUid)
		{
			ToFirebaseUid = toFirebaseUid;
		}

		public string ToFirebaseUid { get; }
	}
}
