/*
 * Guid-keyed object with a read-only extension dictionary and a list of property names.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Object;

public interface IObjectExtension : IObjectBase<Guid>, IObjectBase
{
    IDictionary<string, object> Extension { get; }

    IList<string> PropertyNames { get; }
}
