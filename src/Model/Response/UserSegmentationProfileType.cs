namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// The segment the BFF puts the authenticated user in.
	/// </summary>
	public enum UserSegmentationProfileType
	{
		Newcomer,
		Casual,
		Competitive,
	}
}
