using UnityEngine;
using System.ComponentModel;

/**
 * This class contains enumerations of the types of supported Tapjoy Display ads.
 * 
 * @see <a href="https://wiki.tapjoy.com/display/TAPJOY/Tapjoy+Display+Advertising">Tapjoy Display Advertising</a>
 */
public enum TapjoyDisplayAdSize
{
	/** 320x50 */
	[Description("320x50")] SIZE_320X50,
	/** 640x100 */
	[Description("640x100")] SIZE_640X100,
	/** 768x90 */
	[Description("768x90")] SIZE_768X90
}
