namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// How many countries the authenticated user has completed.
	/// </summary>
	public class AchievementCountryProgressContractData
	{
		public int Completed { get; set; }

		public int Total { get; set; }
	}
}
