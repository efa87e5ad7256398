/*
 * Bundles a BusinessCard with its picture bytes, a ChangeType for that picture and a TempLoc
 * string in one serializable notifiable object.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Property {
    [DataContract]
    [Serializable]
    public class BusinessCardLong : NotifiableObject {

        [DataMember]
        public BusinessCard BusinessCard;

        [DataMember]
        public byte[] PictureStream;

        [DataMember]
        public ChangeType PictureChangeType;

        [DataMember]
        public string TempLoc;
    }
}
