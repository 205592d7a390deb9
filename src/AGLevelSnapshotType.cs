/// <summary>
/// How a level's thresholds are given when its stats are saved.
/// </summary>
public enum AGLevelSnapshotType
{
	K_Percentage
}
