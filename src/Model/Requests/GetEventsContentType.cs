namespace SoldeTia.Bff.Model.Requests
{
	/// <summary>
	/// Which events the event list returns; sent as the integer value.
	/// </summary>
	public enum GetEventsContentType
	{
		All,
		Upcoming,
		Registered,
	}
}
