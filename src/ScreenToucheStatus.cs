/// <summary>Whether the lowercase tracing game takes touches.</summary>
public enum ScreenToucheStatus
{
	Enabled,
	Disabled
}
