namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// A friend of the authenticated user.
	/// </summary>
	public class FriendContractData
	{
		public string FirebaseUid { get; set; }

		public string Name { get; set; }
	}
}
