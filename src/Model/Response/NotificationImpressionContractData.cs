namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// What the user did with a notification; sent in lower case.
	/// </summary>
	public enum NotificationImpressionContractData
	{
		Shown,
		Opened,
		Dismissed,
	}
}
