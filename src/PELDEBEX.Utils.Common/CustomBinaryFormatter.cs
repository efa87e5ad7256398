/*
 * Writes and reads length-framed records of types registered under int ids, optionally keeping an
 * index of record offsets. Register fills two maps, and the reading side must register the same
 * ids before Deserialize. Serialize has the object write its id and data into a reused buffer,
 * then emits a 4-byte length and those bytes. Deserialize reads the length, copies the bytes into
 * a second buffer and lets an uninitialized instance of the mapped type read itself. An index
 * stream holds a 4-byte counter, then one 4-byte start offset per record for MoveTo; new offsets
 * wait in memory until Close or each 1000th record.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace PELDEBEX.Utils.Common
{
    public class CustomBinaryFormatter : IFormatter
    {
        /// <summary>
        /// Reused by every Serialize call: it is rewound, not cleared, so only the bytes up to its
        /// Position belong to the current record.
        /// </summary>
        private readonly MemoryStream writeBuffer;
        /// <summary>
        /// Offsets of recent records not yet written to indexStream; MoveTo cannot see them until
        /// they are flushed.
        /// </summary>
        private MemoryStream indexCacheBuffer;
        /// <summary>
        /// Reused by every Deserialize call and never truncated, so bytes past the current record
        /// may be left from an earlier, longer record.
        /// </summary>
        private readonly MemoryStream readBuffer;
        private readonly CustomBinaryWriter writer;
        private readonly CustomBinaryReader reader;
        private readonly Dictionary<System.Type, int> _Type_TypeId;
        private readonly Dictionary<int, System.Type> _TypeId_Type;
        /// <summary>
        /// Four-byte scratch array shared by the constructor, MoveTo and Deserialize for reading
        /// counters, offsets and length prefixes.
        /// </summary>
        private readonly byte[] indexBytes;
        /// <summary>
        /// Chunk size for copying a record body out of the source stream, so a large record is read
        /// in 8192-byte pieces.
        /// </summary>
        private readonly byte[] buffer;
        private readonly Stream indexStream;
        /// <summary>
        /// Starts from the counter stored in the index header and rises by one per serialized
        /// record; it only decides when the cache is flushed.
        /// </summary>
        private int indexCounter;

        private ISurrogateSelector surrogateSelector;
        private SerializationBinder binder;
        private StreamingContext context;


        /// <summary>
        /// indexStream may be null, which turns off all index handling; otherwise it must be
        /// readable, writable and seekable.
        /// </summary>
        public CustomBinaryFormatter(Stream indexStream)
        {
            _Type_TypeId = new Dictionary<System.Type, int>();
            _TypeId_Type = new Dictionary<int, System.Type>();
            indexBytes = new byte[4];
            buffer = new byte[8192];
            writeBuffer = new MemoryStream(10000);
            readBuffer = new MemoryStream(10000);
            writer = new CustomBinaryWriter(writeBuffer);
            reader = new CustomBinaryReader(readBuffer);
            indexCacheBuffer = new MemoryStream(4000);
            this.indexStream = indexStream;
            if (indexStream != null)
            {
                bool readFlag;
                // A stream shorter than 4 bytes, or a short read, is treated as having no header.
                if (indexStream.Length < 4 || indexStream.Read(indexBytes, 0, 4) != 4)
                    readFlag = false;
                else
                {
                    IntToBytes itb = new IntToBytes(indexBytes[0], indexBytes[1], indexBytes[2], indexBytes[3]);
                    this.indexCounter = itb.i32;
                    readFlag = true;
                }
                if (!readFlag)
                {
                    // A missing header is replaced by a zero counter at position 0.
                    IntToBytes itb = new IntToBytes(0);
                    indexStream.Position = 0;
                    indexStream.WriteByte(itb.b0);
                    indexStream.WriteByte(itb.b1);
                    indexStream.WriteByte(itb.b2);
                    indexStream.WriteByte(itb.b3);
                }
                // Parks the index stream at its end so flushed offsets are appended after existing
                // entries.
                indexStream.Seek(indexStream.Length, SeekOrigin.Begin);
            }
        }

        /// <summary>
        /// Writes out offsets still cached; without this call the last records (up to 999) have no
        /// index entries. The streams themselves are left open.
        /// </summary>
        public void Close()
        {
            if (indexStream != null)
            {
                byte[] bytes = indexCacheBuffer.ToArray();
                indexStream.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate id or a duplicate type, so each
        /// id and type can be registered once per formatter.
        /// </summary>
        public void Register<T>(int typeId) where T : ICustomBinarySerializable
        {
            this._TypeId_Type.Add(typeId, typeof(T));
            this._Type_TypeId.Add(typeof(T), typeId);
        }

        public void MoveTo(Stream serializationStream, int index)
        {
            // Leaves serializationStream where it is for a negative index, a null stream or no
            // index stream; index*4 <= Length-4 keeps the read inside the index stream.
            if (indexStream != null && serializationStream != null
                && index >= 0 && index * 4 <= indexStream.Length - 4)
            {
                long old = indexStream.Position;
                // Skips the 4-byte header: index 0 reads bytes 4..7, index 2 reads bytes 12..15.
                // If fewer than 4 bytes come back, the target stream is not moved.
                indexStream.Position = 4 + index * 4;
                if (indexStream.Read(indexBytes, 0, 4) == 4)
                {
                    IntToBytes itb = new IntToBytes(indexBytes[0], indexBytes[1], indexBytes[2], indexBytes[3]);
                    serializationStream.Seek(itb.i32, SeekOrigin.Begin);
                }
                // Restores the index position (normally the end) so later appends are not written
                // over existing entries.
                indexStream.Position = old;
            }
        }

        /// <summary>
        /// Expects serializationStream positioned at a record's length prefix, as written by
        /// Serialize or reached with MoveTo; on success it is left at the next record.
        /// </summary>
        public object Deserialize(Stream serializationStream)
        {
            if (serializationStream.Read(this.indexBytes, 0, 4) != 4)
                throw new SerializationException(@"Do not read 4 byte from steam.");
            IntToBytes itb = new IntToBytes(indexBytes[0], indexBytes[1], indexBytes[2], indexBytes[3]);
            this.readBuffer.Seek(0, SeekOrigin.Begin);
            long leftToRead = itb.i32;
            do
            {
                // A length of 20000 is copied in chunks of 8192, 8192 and 3616 bytes; a stream
                // that returns fewer bytes than requested in one Read call aborts with an
                // exception.
                int thisRead = leftToRead > this.buffer.Length ? this.buffer.Length : (int)leftToRead;
                if (serializationStream.Read(this.buffer, 0, thisRead) != thisRead)
                    throw new SerializationException(@"Cannot read " + thisRead.ToString() + @" bytes from steam.");
                this.readBuffer.Write(this.buffer, 0, thisRead);
                leftToRead -= thisRead;
            } while (leftToRead > 0);
            this.readBuffer.Seek(0, SeekOrigin.Begin);
            // The type id sits inside the counted length, so a record of 10 data bytes has a
            // prefix of 14 and occupies 18 bytes in the stream.
            int typeId = this.reader.ReadInt32();
            System.Type readType;
            if (this._TypeId_Type.TryGetValue(typeId, out readType))
            {
                // No constructor runs, so SetDataFrom must restore every field the object needs.
                ICustomBinarySerializable icbs = (ICustomBinarySerializable)FormatterServices.GetUninitializedObject(readType);
                icbs.SetDataFrom(this.reader);
                // Catches a SetDataFrom that reads fewer or more bytes than Serialize wrote,
                // including reading into leftover bytes of an earlier record.
                if (this.readBuffer.Position != itb.i32)
                    throw new SerializationException(@"The data of " + readType.ToString() + @" read is wrong.");
                return icbs;
            }
            else
                throw new SerializationException(@"Do not registered with Type " + typeId.ToString() + @".");
        }

        /// <summary>
        /// The lookup uses the exact runtime type, so an instance of a subclass of a registered
        /// type is refused unless the subclass is registered too.
        /// </summary>
        public void Serialize(Stream serializationStream, object graph)
        {
            int typeId;
            if (!this._Type_TypeId.TryGetValue(graph.GetType(), out typeId))
                throw new SerializationException(graph.GetType().ToString() + @" is not registered.");
            ICustomBinarySerializable serialize = (ICustomBinarySerializable)graph;
            // Rewinds the shared buffer; the id and object data then overwrite it from the start.
            this.writeBuffer.Seek(0, SeekOrigin.Begin);
            ((BinaryWriter)writer).Write(typeId);
            serialize.WriteDataTo(this.writer);
            if (this.indexStream != null)
            {
                // The counter is raised before the check, so each time it reaches a multiple of
                // 1000 the cached offsets are flushed before this record's offset is added.
                ++indexCounter;
                if (this.indexCounter % 1000 == 0)
                {
                    var temp = indexCacheBuffer.ToArray();
                    indexStream.Write(temp, 0, temp.Length);
                    indexCacheBuffer = new MemoryStream(4000);
                }

                // Records where this record's length prefix will start, which is the position
                // MoveTo later seeks to.
                IntToBytes itb = new IntToBytes((int)serializationStream.Position);
                indexCacheBuffer.WriteByte(itb.b0);
                indexCacheBuffer.WriteByte(itb.b1);
                indexCacheBuffer.WriteByte(itb.b2);
                indexCacheBuffer.WriteByte(itb.b3);
            }
            {
                // Length prefix counts the type id and the object data, taken from the buffer's
                // Position rather than its Length.
                IntToBytes itb = new IntToBytes((int)this.writeBuffer.Position);
                serializationStream.WriteByte(itb.b0);
                serializationStream.WriteByte(itb.b1);
                serializationStream.WriteByte(itb.b2);
                serializationStream.WriteByte(itb.b3);
            }
            // GetBuffer avoids copying the buffer's contents; the Position bound excludes stale
            // bytes left by earlier, longer records.
            serializationStream.Write(this.writeBuffer.GetBuffer(), 0, (int)this.writeBuffer.Position);
        }

        public ISurrogateSelector SurrogateSelector 
        {
            get => surrogateSelector;
            set => surrogateSelector = value;
        }

        public SerializationBinder Binder 
        {
            get => binder;
            set => binder = value;        
        }

        public StreamingContext Context 
        {
            get => context;
            set => context = value;       
        }
    }
}
