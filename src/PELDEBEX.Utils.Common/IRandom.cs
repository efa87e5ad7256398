/*
 * A source of random bytes behind an interface, so it can be replaced.
 */
namespace PELDEBEX.Utils.Common
{
    public interface IRandom
    {
        byte[] GetRandomBytes(int length);
    }
}
