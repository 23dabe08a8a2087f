// Stand-in for Unity's standard assets' cross-platform input: only the namespace that the main
// menu names.
namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
	}
}
