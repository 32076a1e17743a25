namespace SoldeTia.Bff.Model.Response
{
	using System.Collections.Generic;

	/// <summary>
	/// Recently added items of one content type.
	/// </summary>
	public class NewContentListContractData<T> : BaseNewContentContractData
	{
		public List<T> Items { get; set; }
	}
}
