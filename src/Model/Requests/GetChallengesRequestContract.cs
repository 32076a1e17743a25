namespace SoldeTia.Bff.Model.Requests
{
	/// <summary>
	/// Paging of the challenge list; unset values are not sent.
	/// </summary>
	public class GetChallengesRequestContract
	{
		public int? Offset { get; set; }

		public int? Limit { get; set; }
	}
}
