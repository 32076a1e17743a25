namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// One rider's result on a route's leaderboard.
	/// </summary>
	public class RouteSplitResultContractData
	{
		public string Username { get; set; }

		public double Duration { get; set; }
	}
}
