/*
 * Builds, for one kind of entity, a map from each entity's id to the post addresses linked to it.
 * Post addresses are joined to property relations on the address id as the relation's right side.
 * Only rows that are live on both sides are kept, and the relation must start from the given
 * entity type. The addresses are then grouped by the relation's left id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Relation
{
    /// <summary>
    /// POSA服务
    /// </summary>
    public class PostAddressService : IPostAddressService
    {
        private readonly IPostAddressDao m_postAddressDao;
        private readonly IPropertyRelationDao m_propertyRelationDao;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="postAddressDao"></param>
        /// <param name="propertyRelationDao"></param>
        public PostAddressService(IPostAddressDao postAddressDao, IPropertyRelationDao propertyRelationDao)
        {
            m_postAddressDao = postAddressDao;
            m_propertyRelationDao = propertyRelationDao;
        }
        /// <summary>
        /// 获取联系人联系方式字典集合
        /// </summary>
        /// <returns></returns>
        [Transaction(ReadOnly = true)]
        public IDictionary<Guid, IList<PostAddress>> LoadAllPostAddresses(EntityType entityType)
        {
            var postAddressQuery = m_postAddressDao.GetQuery<PostAddress>("PostAddress z");
            var postRelationQuery = m_propertyRelationDao.GetQuery();
            var postAddressesDic = new Dictionary<Guid, IList<PostAddress>>();

            // Enum values are compared as ints, and the relation's right type must equal 1; ToList
            // runs the query once, so the grouping below works in memory.
            var postAddresses = (from p in postAddressQuery
                                 join pr in postRelationQuery on p.Id equals pr.RightId
                                 select new { p = p, pr = pr }).Where(a => !a.p.IsRemoved && (int)a.pr.LeftType == (int)entityType && (int)a.pr.RightType == 1 && !a.pr.IsRemoved).ToList();

            foreach (var item in postAddresses)
            {
                IList<PostAddress> postAddress;
                // The list for a left id is created on its first row; relations A→p1, A→p2 and
                // B→p1 give A:[p1,p2] and B:[p1].
                if (!postAddressesDic.TryGetValue(item.pr.LeftId, out postAddress))
                {
                    postAddress = new List<PostAddress>();
                    postAddressesDic[item.pr.LeftId] = postAddress;
                }
                postAddress.Add(item.p);
            }

            // An entity with no live linked address has no key at all, so a lookup finds no entry
            // rather than an empty list.
            return postAddressesDic;
        }

    }
}
