namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// A rider registered to an event.
	/// </summary>
	public class EventRiderData
	{
		public string FirebaseUid { get; set; }

		public string Name { get; set; }
	}
}
