/// <summary>
/// The device families that Managers tells apart.
/// </summary>
public enum PLATFORM
{
	IPAD,
	IPHONE_TOUCH,
	AMAZONKINDLEFIRE,
	NOOKTABLET,
	ANDROID
}
