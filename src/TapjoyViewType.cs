/**
 * This class contains enumerations of the view types supported by Tapjoy.
 * 
 * @see <a href="https://wiki.tapjoy.com/display/TAPJOY/Tapjoy+Content+Views+and+Placements#TapjoyContentViewsandPlacements-ViewTypes">Tapjoy Content Views and Placements</a>
 */
public enum TapjoyViewType
{
	/// <summary>
	/// Implicit values 0, 1 and 2 follow declaration order, so reordering changes them.
	/// </summary>
	OFFERWALL,
	FULL_SCREEN_AD,
	VIDEO_AD
}
