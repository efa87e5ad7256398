// Stands in for the hidden-string table that the obfuscator left out of this library. It decodes
// nothing and holds no text: each index gives back the name of the call itself, so names built
// from different indexes stay distinct.
namespace j5wkyNJoEQPLa8Rspw
{
    internal static class HRi1oSK7k1NQfXUmwB
    {
        internal static string jaF3pdf1Vb(int index)
        {
            return nameof(jaF3pdf1Vb) + "(" + index + ")";
        }
    }
}
