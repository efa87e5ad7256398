/*
 * Access permissions that combine: each right is its own bit, so several rights can be OR-ed into
 * one value.
 */
using System;

namespace PELDEBEX.Utils.WebApi
{
    [Flags]
    public enum AccessRight
    {
        None = 0,
        Create = 0x01,
        List = 0x02,
        Read = 0x04,
        Write = 0x08,
        Append = 0x10,
        AppendTo = 0x20,
        Share = 0x40,
        Assign = 0x80,
        Delete = 0x100,
    }
}
