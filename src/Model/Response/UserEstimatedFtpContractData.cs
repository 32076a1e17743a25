namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// The authenticated user's estimated functional threshold power.
	/// </summary>
	public class UserEstimatedFtpContractData
	{
		public int Ftp { get; set; }
	}
}
