/*
 * Declares the contact metadata entry as a data contract, reusing EntityMeta's fields and
 * equality.
 */
using PELDEBEX.ServerCluster.Object;
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.MetaData
{
    [Serializable]
    [DataContract]
    [Item("ContactMeta", true)]
    public class ContactMeta : EntityMeta<ContactMeta> { }
}
