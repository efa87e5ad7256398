/*
 * Holds the session filter helper and four read-by-Guid callbacks used by
 * HibernateTemplateExtension. The two Filtered callbacks first pass the session through
 * FilteredSessionHelper.ApplyTenantFilter. That call enables a named NHibernate filter and fills
 * its parameter from the current context header. LoadCallback and GetCallback skip that step and
 * always look up by entity name. Each Get variant yields null for an unknown id, while each Load
 * variant may return a proxy that fails only when first used.
 */
using Spring.Data.NHibernate.Generic;
using System;
using NHibernate.Type;
using NHibernate;
using NHibernate.Proxy;
using NHibernate.Criterion;
using NHibernate.Param;
using PELDEBEX.Utils.Common;
using NHibernate.Util;
using NHibernate.Multi;
using Microsoft.Extensions.Logging;
using NHibernate.SqlCommand;
using PELDEBEX.ServerCluster.Object;
using SessionFilters;

namespace SessionFilters
{
    internal static class FilteredSessionHelper
    {
        public static ISession ApplyTenantFilter(ISession session)
        {
            // The filter has to be enabled before GetEnabledFilter can return it for the parameter
            // to be set.
            session.EnableFilter(NHibernateFilter.FilterName);
            // The parameter value comes from the context header keyed by
            // NHibernateFilter.RegDomain, read as a Guid.
            Guid currentObjectGuid = ContextHeader.GetHeader<Guid>(NHibernateFilter.RegDomain);

            IFilter enabledFilter = session.GetEnabledFilter(NHibernateFilter.FilterName);
            // Passed as the Guid's default string form (32 hex digits with hyphens), not as a Guid
            // value.
            enabledFilter.SetParameter(NHibernateFilter.ParamName, currentObjectGuid.ToString());
            // Validate throws if any parameter the filter declares was left unset, so a
            // misconfigured filter fails here rather than inside the later query.
            enabledFilter.Validate();
            // Returns the same session instance, now with the filter enabled, so callers can chain
            // on it.
            return session;
        }
    }
}

namespace FilteredGetCallbacks
{
    internal class FilteredGetCallback<TObj> : IHibernateCallback<TObj>
    {
        private readonly Guid m_id;
        private readonly string _entityType;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="id"></param>
        public FilteredGetCallback(Guid id)
        {
            m_id = id;
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="entityType"></param>
        /// <param name="id"></param>
        public FilteredGetCallback(string entityType, Guid id)
        {
            _entityType = entityType;
            m_id = id;
        }

        /// <summary>
        /// Gets the result with NHibernateFilter.
        /// </summary>
        /// <param name="session">Active NHibernate session.</param>
        /// <returns>The session result.</returns>
        public TObj DoInHibernate(ISession session)
        {
            ISession filteredSession = FilteredSessionHelper.ApplyTenantFilter(session);
            TObj obj;
            // A null or blank entity name selects the type-based Get<TObj>. Otherwise the name
            // picks which mapping of the type is read, and the untyped result is cast to TObj.
            if (string.IsNullOrWhiteSpace(_entityType))
            {
                obj = filteredSession.Get<TObj>(m_id);
            }
            else
            {
                obj = (TObj)filteredSession.Get(_entityType, m_id);
            }

            return obj;
        }
    }
}

namespace FilteredLoadCallbacks
{
    internal class FilteredLoadCallback<TObj> : IHibernateCallback<TObj>
    {
        private readonly Guid m_id;
        private readonly string _entityType;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="id"></param>
        public FilteredLoadCallback(Guid id)
        {
            m_id = id;
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="entityType"></param>
        /// <param name="id"></param>
        public FilteredLoadCallback(string entityType, Guid id)
        {
            _entityType = entityType;
            m_id = id;
        }

        /// <summary>
        /// Gets the result with NHibernateFilter.
        /// </summary>
        /// <param name="session">Active NHibernate session.</param>
        /// <returns>The session result.</returns>
        public TObj DoInHibernate(ISession session)
        {
            ISession filteredSession = FilteredSessionHelper.ApplyTenantFilter(session);
            TObj obj;
            // Makes the same choice as the Get callback, but Load may return a proxy without
            // reading the database.
            if (string.IsNullOrWhiteSpace(_entityType))
            {
                obj = filteredSession.Load<TObj>(m_id);
            }
            else
            {
                obj = (TObj)filteredSession.Load(_entityType, m_id);
            }

            return obj;
        }
    }
}

namespace LoadCallbacks
{
    internal class LoadCallback<T> : IHibernateCallback<T>
    {
        private readonly Guid m_id;
        private readonly string m_entityType;
        public LoadCallback(string entityType, Guid id)
        {
            m_entityType = entityType;
            m_id = id;
        }
        public T DoInHibernate(ISession session)
        {
            return (T)session.Load(m_entityType, m_id);
        }
    }
}

namespace GetCallbacks
{
    internal class GetCallback<T> : IHibernateCallback<T>
    {
        private readonly Guid m_id;
        private readonly string m_entityType;
        public GetCallback(string entityType, Guid id)
        {
            m_entityType = entityType;
            m_id = id;
        }
        public T DoInHibernate(ISession session)
        {
            return (T)session.Get(m_entityType, m_id);
        }
    }
}
