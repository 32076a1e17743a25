namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// The authenticated user.
	/// </summary>
	public class UserDetailContractData
	{
		public string FirebaseUid { get; set; }

		public string Name { get; set; }
	}
}
