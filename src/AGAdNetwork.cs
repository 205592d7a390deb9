/// <summary>
/// The ad networks; the value is the network number passed to the Android plugin's credentials.
/// </summary>
public enum AGAdNetwork
{
	AGAdNetworkAdMob = 0,
	AGAdNetworkAdColony = 1,
	AGAdNetworkMdotM = 2,
	AGAdNetworkVungle = 3,
	None = -1
}
