namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// How many friends and pending friend requests the authenticated user has.
	/// </summary>
	public class FriendsCountsContractData
	{
		public int FriendsCount { get; set; }

		public int FriendRequestsCount { get; set; }
	}
}
