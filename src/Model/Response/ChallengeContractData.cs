namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// A challenge, with whether the authenticated user is registered to it.
	/// </summary>
	public class ChallengeContractData
	{
		public string Id { get; set; }

		public string Name { get; set; }

		public bool IsRegistered { get; set; }
	}
}
