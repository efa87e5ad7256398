using System;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// The source of new ids, injected so that ids can be driven from outside.
    /// </summary>
    public interface IGuid
    {
        Guid NewGuid();

        /// <summary>
        /// A fixed id made of the given numbers, the same for the same numbers.
        /// </summary>
        Guid GetGuid(int[] values);
    }
}
