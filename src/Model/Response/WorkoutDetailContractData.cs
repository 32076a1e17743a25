namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// A single workout with its details.
	/// </summary>
	public class WorkoutDetailContractData
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }
	}
}
