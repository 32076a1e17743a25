namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// Base of the new content answers; the item type says which list it is.
	/// </summary>
	public class BaseNewContentContractData
	{
		public NewContentItemType ItemType { get; set; }
	}
}
