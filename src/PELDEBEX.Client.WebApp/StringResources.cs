// Stands in for the hidden-string table that the obfuscator left out of this program. It decodes
// nothing and holds no text: each index gives back the name of the call itself.
namespace Strings
{
    internal static class StringResources
    {
        internal static string QIdkoPcN6(int index)
        {
            return nameof(QIdkoPcN6) + "(" + index + ")";
        }
    }
}
