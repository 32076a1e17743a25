namespace SoldeTia.Bff.Model.Response
{
	/// <summary>
	/// Kinds of new content; the member name is the path segment.
	/// </summary>
	public enum NewContentItemType
	{
		AvatarPart,
		Event,
		Challenge,
		TrainingPlan,
		Workout,
		Route,
	}
}
