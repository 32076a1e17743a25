namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// An achievement of the authenticated user.
	/// </summary>
	public class AchievementContractData
	{
		public string Id { get; set; }

		public string Name { get; set; }
	}
}
