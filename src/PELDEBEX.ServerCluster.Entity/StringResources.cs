// Stands in for the hidden-string table that the obfuscator left out of this assembly. It decodes
// nothing and holds no text: each index gives back the name of the call itself.
namespace StringResources
{
    internal static class StringTable
    {
        internal static string BNxjuTCve(int index)
        {
            return nameof(BNxjuTCve) + "(" + index + ")";
        }
    }
}
