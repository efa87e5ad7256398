using System;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// A progress sink that can also take a new status and message while keeping the last reported rate.
    /// </summary>
    public interface IExtendProgress<T> : IProgress<T>
    {
        void ReportWithSameRate(T value);
    }
}
