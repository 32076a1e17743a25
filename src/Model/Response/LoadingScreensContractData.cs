namespace SoldeTia.Bff.Model.Response
{
	using System.Collections.Generic;

	/// <summary>
	/// The screens shown while the game loads.
	/// </summary>
	public class LoadingScreensContractData
	{
		public List<string> Screens { get; set; }
	}
}
