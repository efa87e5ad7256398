/*
 * Specialises the Outlook entity header pair for email and adds a hand-written binary form through
 * WriteDataTo and SetDataFrom, beside data-contract serialization. It adds no values of its own,
 * so Equals and GetHashCode defer entirely to OutlookEntityHeaderPair. WriteDataTo emits the
 * inherited values in a fixed sequence, and SetDataFrom reads them back in that same sequence, so
 * the two methods must change together.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    [DataContract]
    [Serializable]
    [Item("OutlookEmailHeaderPair", false, new string[] { })]
    [BinaryClass]
    public class OutlookEmailHeaderPair : OutlookEntityHeaderPair, ICustomBinarySerializable, IEquatable<OutlookEmailHeaderPair>
    {
        public bool Equals(OutlookEmailHeaderPair other)
        {
            // This resolves to OutlookEntityHeaderPair.Equals, which checks OwnerId, StoreId and
            // FolderId after its own base comparison; nothing further is compared here.
            if (!base.Equals(other)) { return false; }
            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) { return true; }
            if (obj == null) { return false; }
            Type type = GetType();
            if (obj.GetType() != type) { return false; }
            OutlookEmailHeaderPair entt = (OutlookEmailHeaderPair)obj;
            return Equals(entt);
        }

        public static bool operator ==(OutlookEmailHeaderPair obj1, OutlookEmailHeaderPair obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) { return false; }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OutlookEmailHeaderPair obj1, OutlookEmailHeaderPair obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(OutlookEmailHeaderPair obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (ReferenceEquals(obj1, null) || obj2 == null) { return false; }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OutlookEmailHeaderPair obj1, object obj2)
        {
           return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, OutlookEmailHeaderPair obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (obj1 == null || ReferenceEquals(obj2, null)) { return false; }
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, OutlookEmailHeaderPair obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Kept equal to the base hash because Equals adds no values.
            return base.GetHashCode();
        }
        // Twelve values are written in order, with the nullable dates and the enum written as
        // strings. Any reordering or insertion must be mirrored in SetDataFrom, and data already
        // written in the old order would no longer read back correctly.
        public void WriteDataTo(CustomBinaryWriter writer)
        {
            writer.Write(Id);
            writer.Write(Version);
            writer.Write(Timestamp);
            writer.Write(IsRemoved);
            writer.Write(JalneLixId);
            // A missing date is written as a null string. A present date uses DateTime's default
            // ToString, which follows the current culture and carries no fractional seconds.
            writer.Write(JalneLixLastSync.HasValue ? JalneLixLastSync.Value.ToString() : null);
            writer.Write(ExternalId);
            writer.Write(ExternalLastSync.HasValue ? ExternalLastSync.Value.ToString() : null);
            // The enum is stored by name, not by its numeric value.
            writer.Write(HeaderPairState.ToString());
            writer.Write(OwnerId);
            writer.Write(StoreId);
            writer.Write(FolderId);
        }

        public void SetDataFrom(CustomBinaryReader reader)
        {
            Id = reader.ReadGuid();
            Version = reader.ReadInt32();
            Timestamp = reader.ReadDateTime();
            IsRemoved = reader.ReadBoolean();
            JalneLixId = reader.ReadGuid();
            string jalneLixLastSyncString = reader.ReadString();
            // DateTime.Parse reads under the current culture, so the writer and the reader must
            // share a culture. The parsed value comes back with Kind Unspecified and whole seconds
            // only.
            JalneLixLastSync = jalneLixLastSyncString == null ? (DateTime?) null : DateTime.Parse(jalneLixLastSyncString);
            ExternalId = reader.ReadString();
            string externalLastSyncString = reader.ReadString();
            ExternalLastSync = externalLastSyncString == null ? (DateTime?)null : DateTime.Parse(externalLastSyncString);
            HeaderPairState state;
            // The TryParse result is not checked; an unknown or null name leaves state at the
            // enum's zero value instead of throwing.
            Enum.TryParse(reader.ReadString(), out state);
            HeaderPairState = state;
            OwnerId = reader.ReadGuid();
            StoreId = reader.ReadString();
            FolderId = reader.ReadString();
        }
    }
}
