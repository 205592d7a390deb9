/// <summary>
/// The world a top menu's world button switches to (its home screen row); k_None is no world.
/// </summary>
public enum AGWorldIndex
{
	k_None = -1
}
