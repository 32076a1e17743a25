namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// A single training plan, with whether the authenticated user is registered to it.
	/// </summary>
	public class TrainingPlanDetailContractData
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public bool IsRegistered { get; set; }
	}
}
