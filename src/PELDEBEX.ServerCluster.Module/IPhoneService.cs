/*
 * Extends the generic entity service for Phone and PhoneListView with WCF operations for
 * PhoneAddition records, related phones by owner and number, and an existence check.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Common;
using System;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using System.ServiceModel;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Module
{
   
     [ServiceContract]
     public interface IPhoneService : IEntityService<Phone, PhoneListView>
     {
        
        
        [OperationContract]
        PhoneAddition GetPhoneAddition(Guid phoneId);
        
        [OperationContract]
        IList<Phone> GetRelatedPhones(Guid ownerId, string phoneNumber);
        
        /// <summary>
        /// Takes a time window, source and destination numbers, an owner id and an ItemDirection,
        /// and answers with a bool.
        /// </summary>
        [OperationContract]
        bool Exists(DateTime startTime, DateTime endTime, string sourceNumber, string destinationNumber, Guid ownerId, ItemDirection direction);
        
        [OperationContract]
        PhoneAddition Update(PhoneAddition phoneAddition);
        
        /// <summary>
        /// Takes the same time window and numbers as Exists but no owner or direction, and returns
        /// a list of PhoneAddition records.
        /// </summary>
        [OperationContract]
        IList<PhoneAddition> LoadPhoneAdditions(DateTime startTime, DateTime endTime, string sourceNumber, string destinationNumber);

     }
}
