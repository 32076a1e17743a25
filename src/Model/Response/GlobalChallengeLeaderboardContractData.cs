namespace SoldeTia.Bff.Model.Response
{
	using System.Collections.Generic;

	/// <summary>
	/// The leaderboard of the current global challenge.
	/// </summary>
	public class GlobalChallengeLeaderboardContractData
	{
		public List<GlobalChallengeLeaderboardEntryContractData> Entries { get; set; }
	}
}
