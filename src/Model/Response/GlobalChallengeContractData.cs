namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// The current global challenge and the authenticated user's part in it.
	/// </summary>
	public class GlobalChallengeContractData
	{
		public string Id { get; set; }

		public string Name { get; set; }

		public bool IsRegistered { get; set; }

		public bool RewardsClaimed { get; set; }
	}
}
