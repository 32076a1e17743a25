namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// A tag that routes or workouts can be searched by.
	/// </summary>
	public class TagsContractData
	{
		public string Name { get; set; }
	}
}
