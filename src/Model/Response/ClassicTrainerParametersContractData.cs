namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// The parameter set of one classic trainer.
	/// </summary>
	public class ClassicTrainerParametersContractData
	{
		public string Id { get; set; }

		public string Name { get; set; }
	}
}
