/// <summary>
/// A row of the home screen, by its index in the list of rows; k_None is no row.
/// </summary>
public enum AGWorldRow
{
	k_None = -1,
	k_IckyWorld = 1
}
