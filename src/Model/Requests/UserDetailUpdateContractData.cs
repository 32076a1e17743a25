namespace SoldeTia.Bff.Model.Requests
{
	/// <summary>
	/// The user details that can be changed.
	/// </summary>
	public class UserDetailUpdateContractData
	{
		public string Name { get; set; }
	}
}
