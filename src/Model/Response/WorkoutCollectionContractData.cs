namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// A named collection of workouts.
	/// </summary>
	public class WorkoutCollectionContractData
	{
		public string Slug { get; set; }

		public string Name { get; set; }
	}
}
