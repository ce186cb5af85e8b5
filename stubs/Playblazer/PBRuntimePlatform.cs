// Stand-in for the Playblazer backend SDK (Playblazer.PBRuntimePlatform): the build target that PBManager names to the server.
namespace Playblazer
{
	public enum PBRuntimePlatform
	{
		GOOGLE_ANDROID,
		AMAZON_ANDROID,
		IOS,
		WIN_PHONE_8_0,
		WIN_PHONE_8_1,
		WIN_STORE_APPS_8_1
	}
}
