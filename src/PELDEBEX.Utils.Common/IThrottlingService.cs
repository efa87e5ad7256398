/*
 * Two Task-returning throttling contracts: one with no key, and one keyed by a value of type T.
 */
using System;
using System.Threading.Tasks;

namespace PELDEBEX.Utils.Common
{
    public interface IThrottlingService
    {
        Task Throttle(TimeSpan throttleTime);
    }

    public interface IThrottlingService<T>
    {
        Task Throttle(T key, TimeSpan throttleTime);
    }
}
