using UnityEngine;

/// <summary>
/// The Sense of Quantity game's paths, question type, skins and fish, and the touch helpers.
/// </summary>
public class SOQ_Utils
{
	public const string PREFEB_PATH = "SenseOfQuantity/Prefabs";
	public const string SPRITE_PATH = "SenseOfQuantity/Sprites";
	public const string GAME_TYPE_GROUPING = "Grouping";

	public enum SOQ_Skins
	{
		Monsters_Scrolling,
		Car_Scrolling,
		Truck_Scrolling,
		Monsters_NonScrolling,
		Car_NonScrolling,
		Boat_NonScrolling,
		AirPlane_NonScrolling
	}

	/// <summary>
	/// Fish ids start at 1: SOQ_BubbleController.calculateFishType draws 1 to 4 (fish) or 6 to 8
	/// (squids).
	/// </summary>
	public enum FishType
	{
		BLUE_FISH = 1,
		GREEN_FISH,
		YELLOW_FISH,
		PURPLE_FISH,
		PINK_FISH,
		BLUE_SQUID,
		PURPLE_SQUID,
		YELLOW_SQUID,
		GREEN_SQUID
	}

	public static GameObject pickObject (Vector2 screenPos)
	{
		return SampleBase.PickObject (screenPos);
	}

	public static Vector3 getWorldPos (Vector2 screenPos)
	{
		return SampleBase.GetWorldPos (screenPos);
	}
}
