namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// One rider's place on the global challenge leaderboard.
	/// </summary>
	public class GlobalChallengeLeaderboardEntryContractData
	{
		public string Name { get; set; }

		public double Progress { get; set; }
	}
}
