// Stand-in for the protection tool's runtime, which can't be had here. It decodes nothing:
// aqp stands for a string the code hides, and gives an empty string in its place.
namespace c;

internal static class Bootstrapper
{
	internal static void aqz()
	{
	}

	internal static string aqp(int id)
	{
		return string.Empty;
	}
}
