namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// A training plan as listed by the training plan endpoints.
	/// </summary>
	public class TrainingPlanContractData
	{
		public int Id { get; set; }

		public string Name { get; set; }
	}
}
