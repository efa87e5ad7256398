// Stands in for the hidden-string table that the obfuscator left out of the WordPress sync. It
// decodes nothing and holds no text: each index gives back the name of the call itself.
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	internal static class MakeUsAGlobalizationCandidate
	{
		internal static string DescribeMe(int index)
		{
			return nameof(DescribeMe) + "(" + index + ")";
		}
	}
}
