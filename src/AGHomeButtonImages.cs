/// <summary>
/// Resources paths of the home button's images.
/// </summary>
public class AGHomeButtonImages
{
	public const string defaultURL = "AGTopMenu/HomeButton";
}
