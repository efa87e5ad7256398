/*
 * Declares shared contracts for the property module: a service that returns postal addresses
 * grouped under Guid keys for one entity type, string names for address kinds, client
 * configuration kinds tied to type names, and add/remove kinds for entity relation messages.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
 
namespace PELDEBEX.ServerCluster.Property
{
    public interface IPostAddressService
    {
        
        IDictionary<Guid, IList<PostAddress>> LoadAllPostAddresses(EntityType entityType);
    }
 

    public struct PostAddressType
    {
        public const string Business = "Business";
        public const string Home = "Home";
        public const string Mailing = "Mailing";
    }

    public enum ClientConfigType
    {
        /// <summary>
        /// Each Description holds a "Namespace.Type, Assembly" string, the assembly-qualified form
        /// that Type.GetType accepts.
        /// </summary>
        [System.ComponentModel.Description("PELDEBEX.ServerCluster.Module.DialingRules, Phone.Interface")]
        DialingRules = 0,
        [System.ComponentModel.Description("PELDEBEX.ServerCluster.Client.ClientPrompt, Client.Item")]
        ClientPrompt = 1,
        [System.ComponentModel.Description("PELDEBEX.ServerCluster.Recording.RecordingRules, Recording.Item")]
        RecordingRules = 2,
        [System.ComponentModel.Description("PELDEBEX.ServerCluster.Property.MapProvider, Property.Interface")]
        MapProvider = 3,
    }
    /// <summary>
    /// Without explicit values, Add is 0 and Remove is 1.
    /// </summary>
    public enum EntityRelationMessageType
    {
        Add,
        Remove
    }
}
