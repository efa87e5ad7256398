using System;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// The clock, injected so that time can be driven from outside.
    /// </summary>
    public interface IDateTime
    {
        DateTime Now { get; }

        DateTime UtcNow { get; }

        /// <summary>
        /// UtcNow cut to whole seconds, as a database datetime column keeps it.
        /// </summary>
        DateTime UtcNowTrimed { get; }
    }
}
