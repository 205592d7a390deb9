/// <summary>
/// The app build, which picks the skin some games show.
/// </summary>
public enum AGGameBuildIndex
{
	k_Professions_IV_Halloween,
	k_Sling_King_Colors_I_Airplane,
	k_Sling_King_Colors_II_Airplane,
	k_Sling_King_Colors_Trucks,
	k_Tracing_Lines_III_Monsters,
	k_Tracing_Lines_VIII_Halloween,
	k_Tracing_Lowercase_Airplane,
	k_Tracing_Lowercase_III_monsters,
	k_Tracing_Lowercase_Party
}
