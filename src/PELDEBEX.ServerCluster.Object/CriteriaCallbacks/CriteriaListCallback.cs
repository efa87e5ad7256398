/*
 * Lists every mapped instance of TObject through a criteria query. The session first gets the
 * filter from FilteredSessionHelper, then the template's query settings are applied, then the list
 * is read. LoadAllWithFilteredSession uses it.
 */
using Spring.Data.NHibernate.Generic;
using NHibernate.Type;
using NHibernate;
using System.Collections;
using System.Collections.Generic;
using NHibernate.Proxy;
using NHibernate.Criterion;
using NHibernate.Param;
using PELDEBEX.Utils.Common;
using NHibernate.Util;
using SessionFilters;

namespace CriteriaCallbacks
{
    internal class CriteriaListCallback<TObject> : IFindHibernateCallback<TObject>
    {
        private readonly HibernateTemplate m_template;

        public CriteriaListCallback(HibernateTemplate template)
        {
            m_template = template;
        }

        public IList<TObject> DoInHibernate(ISession session)
        {
            ICriteria criteria = FilteredSessionHelper.ApplyTenantFilter(session).CreateCriteria(typeof(TObject));
            m_template.PrepareCriteria(criteria);

            return criteria.List<TObject>();
        }
    }
}
