/// <summary>
/// A news feed entry tells of a finished level or of a finished category.
/// </summary>
public enum AGNewsFeedType
{
	AGNewsFeedTypeCategory,
	AGNewsFeedTypeLevel
}
