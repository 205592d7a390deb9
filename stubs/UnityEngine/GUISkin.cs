// Stand-in for the engine (UnityEngine): the immediate-mode GUI's skin asset, held by Inspector
// fields only.
namespace UnityEngine
{
	public partial class GUISkin : Object { }
}
