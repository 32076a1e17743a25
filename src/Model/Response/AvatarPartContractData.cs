namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// A part an avatar can wear.
	/// </summary>
	public class AvatarPartContractData
	{
		public string Id { get; set; }

		public string Name { get; set; }
	}
}
