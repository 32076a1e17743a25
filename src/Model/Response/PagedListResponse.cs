namespace SoldeTia.Bff.Model.Response
{
	using System.Collections.Generic;

	/// <summary>
	/// One page of a list, with the total count of items across all pages.
	/// </summary>
	public class PagedListResponse<T>
	{
		public List<T> Items { get; set; }

		public int TotalCount { get; set; }
	}
}
