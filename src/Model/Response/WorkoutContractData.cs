namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// A workout as listed by the workout endpoints.
	/// </summary>
	public class WorkoutContractData
	{
		public int Id { get; set; }

		public string Name { get; set; }
	}
}
