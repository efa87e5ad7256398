/*
 * Maps phone numbers to entities and names: LoadAllPhoneNumbers groups numbers by Guid for one
 * EntityType, FindEntities searches within one user id or several, and GetName returns a string
 * for an entity or a user id.
 */
using System;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IPhoneNumberService
    {
        
        /// <summary>
        /// Each Guid key maps to a list, so one key can carry several phone numbers.
        /// </summary>
        IDictionary<Guid, IList<PhoneNumber>> LoadAllPhoneNumbers(EntityType entityType);
        
        /// <summary>
        /// Finds the entities with the specified phone number.
        /// </summary>
        /// <param name="userId">The identifier.</param>
        /// <param name="phoneNumber">The phonenumber.</param>
        /// <returns></returns>
        IList<PELDEBEX.ServerCluster.Object.Entity> FindEntities(Guid userId, PhoneNumber phoneNumber);

        IList<PELDEBEX.ServerCluster.Object.Entity> FindEntities(IEnumerable<Guid> userIds, PhoneNumber phoneNumber);

        string GetName(PELDEBEX.ServerCluster.Object.Entity entity);

        string GetName(Guid userId);
   
        
    }
}
