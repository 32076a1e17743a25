namespace SoldeTia.Bff.Model.Response
{
	using System.Collections.Generic;

	/// <summary>
	/// Every avatar part there is.
	/// </summary>
	public class AllAvatarPartsContractData
	{
		public List<AvatarPartContractData> AvatarParts { get; set; }
	}
}
