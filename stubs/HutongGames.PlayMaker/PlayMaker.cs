// Stand-in for the PlayMaker visual-scripting package: its namespace, which a script imports and
// uses nothing from. A namespace only exists in another assembly through a type, so it holds the
// package's state-machine type, empty.
namespace HutongGames.PlayMaker
{
	public class Fsm
	{
	}
}
