namespace SoldeTia.Bff.Model.Requests
{
	/// <summary>
	/// Body of the user update, wrapping the changed details.
	/// </summary>
	public class UpdateUserDetailRequestBody
	{
		public UserDetailUpdateContractData UserDetail { get; set; }
	}
}
