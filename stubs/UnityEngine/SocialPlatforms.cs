// Stand-in for the engine (UnityEngine): the social-platforms namespace, which a script imports
// and uses nothing from. A namespace only exists in another assembly through a type, so it holds
// the engine's leaderboard scope.
namespace UnityEngine.SocialPlatforms
{
	public enum UserScope { Global, FriendsOnly }
}
