/// <summary>
/// The corner or side of the screen that holds the top menu's home button.
/// </summary>
public enum AGHomeButtonPosition
{
	AGHomeButtonPositionLeftTop,
	AGHomeButtonPositionLeftMid,
	AGHomeButtonPositionLeftBottom,
	AGHomeButtonPositionRightTop,
	AGHomeButtonPositionRightMid,
	AGHomeButtonPositionRightBottom
}
