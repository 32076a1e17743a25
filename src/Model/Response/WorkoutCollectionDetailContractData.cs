namespace SoldeTia.Bff.Model.Response
{
	using System.Collections.Generic;

	/// <summary>
	/// A workout collection with the workouts it holds.
	/// </summary>
	public class WorkoutCollectionDetailContractData
	{
		public string Slug { get; set; }

		public string Name { get; set; }

		public List<WorkoutContractData> Workouts { get; set; }
	}
}
