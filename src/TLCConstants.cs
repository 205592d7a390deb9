using UnityEngine;
using System.Collections;

/// <summary>
/// The lowercase tracing game's settings and paths. Its data is written as the tracing lines
/// game's is, so the helpers that read it (positionFromString, rectFromString, unityPosition,
/// rectContainsVector3) are CWTLConstants's own.
/// </summary>
public class TLCConstants : CWTLConstants
{
	public new const int CAT_ID = 175;
	// Wrong strokes in a row that skip the question.
	public const int MAX_WRONGS_ALLOWED = 3;
	// How far, in world units, a touch may be from a letter's tracing point and still be on it.
	public new static float distanceAllowed = 60.0f;
	// How near, in world units, the end point must be to finish a stroke.
	public static float distanceAllowedForEndingPoints = 30.0f;
	// Moves Olley, his stand and the letters right when the stand is in the scene.
	public const float OFFSET_HANDLE_TRACING_SLICE_ISSUE = 40.0f;
	// Where the upper frill stops once the curtain is up.
	public const float UPPERFRILL_POSITION_Y = 330.0f;

	public const string PROGRESSION_DATA = "CWTracingLowerCase/TLCProgressionData";
	public const string _EmptyCanvas = "CWTracingLowerCase/Sprites/emtpyTracing";
	public const string _PREFAB = "CWTracingLowerCase/Prefabs/";
	public const string _SHAPE_IMAGES = "CWTracingLowerCase/Sprites/Letters/";
	public const string _SOUNDS = "CWTracingLowerCase/Sounds/";
	public const string _REWARD_IMAGES = "CWTracingLowerCase/Sprites/Rewards/";
}
