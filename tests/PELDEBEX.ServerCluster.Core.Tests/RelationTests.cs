/*
 * Writes relations and an upload through CustomBinaryWriter, reads them back with
 * CustomBinaryReader, and compares the copies with the originals. It also checks that ReadObject
 * refuses a Version object that WriteObject wrote.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;
using Xunit;

namespace PELDEBEX.ServerCluster.Core.Tests
{
    public class RelationTests
    {
        /// <summary>
        /// The stream is rewound to 0 before reading, so the new T is filled from the first byte
        /// written. T needs a parameterless constructor.
        /// </summary>
        private static T RoundTrip<T>(T source) where T : ICustomBinarySerializable, new()
        {
            var stream = new MemoryStream();
            source.WriteDataTo(new CustomBinaryWriter(stream));
            stream.Position = 0;
            var copy = new T();
            copy.SetDataFrom(new CustomBinaryReader(stream));
            return copy;
        }

        [Fact]
        public void RelationsCrossTheBinaryWireUnchanged()
        {
            var entityRelation = new EntityRelation(EntityType.Contact, Guid.NewGuid(), EntityType.Company, Guid.NewGuid(), EntityRelationType.Member)
            {
                Id = Guid.NewGuid(), Version = 3, Timestamp = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc)
            };
            var itemRelation = new ItemRelation(EntityType.Company, Guid.NewGuid(), ItemType.Calendar, Guid.NewGuid(), ItemDirection.Surface)
            {
                Id = Guid.NewGuid(), Version = 2
            };

            // Assert.Equal compares each copy with its original using the relation types' own
            // equality.
            Assert.Equal(entityRelation, RoundTrip(entityRelation));
            Assert.Equal(itemRelation, RoundTrip(itemRelation));
        }

        [Fact]
        public void AnUploadsAuthorCrossesTheBinaryWireAndNoOtherObjectIsReadInItsPlace()
        {
            var upload = new FileUploadArgs(new Object.Entity(EntityType.Contact, Guid.NewGuid()), BinaryFileUploadType.external, "a.txt");
            Assert.Equal(upload.AuthorEntity, RoundTrip(upload).AuthorEntity);

            var stream = new MemoryStream();
            // A System.Version written with WriteObject must make ReadObject throw
            // SerializationException instead of returning some other object.
            new CustomBinaryWriter(stream).WriteObject(new Version(1, 2));
            stream.Position = 0;
            Assert.Throws<SerializationException>(() => new CustomBinaryReader(stream).ReadObject());
        }
    }
}
