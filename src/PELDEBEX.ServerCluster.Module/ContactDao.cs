/*
 * Contact data access that reconciles an incoming contact with its stored copy before running the
 * inherited update.
 */
using System;
using NHibernate;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module 
{
    public class ContactDao : EntityDao<Contact>, IContactDao
    {
        public override Contact Update(Contact obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
                
            }
            if (obj.Id == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException(nameof(obj), nameof(obj.Id));
            }
            
            var orig = Load(obj.Id);
            // When Load returns a different instance, it is evicted so that the session holds only
            // one object with this id when base.Update attaches obj. The stored email addresses
            // are combined with the incoming ones through MergeList.
            if (!ReferenceEquals(obj, orig))
            {
                Session.Evict(orig);
                obj.EmailAddresses = MergeList(obj.EmailAddresses, orig.EmailAddresses);
            }

            return base.Update(obj);
        }
    }
}
