/*
 * Reads the tagged layout passed to ICustomBinarySerializable.SetDataFrom by
 * CustomBinaryFormatter. A BinaryObjectType byte precedes every string read through ReadString and
 * every value read through ReadObject. Arrays, lists and dictionaries start with an int32 count,
 * where a negative count means null. ReadObject dispatches on the tag to the matching primitive
 * read, and the otherType tag hands the underlying stream to BinaryFormatter, whose binder limits
 * the types it may create.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace PELDEBEX.Utils.Common
{
    public class CustomBinaryReader : BinaryReader
    {
        public CustomBinaryReader(Stream s) : base(s) { }

        /// <summary>
        /// Any tag other than stringType yields null and consumes only that one tag byte; a present
        /// string is the tag followed by BinaryWriter's length-prefixed text.
        /// </summary>
        public override string ReadString()
        {
            byte b = this.ReadByte();
            if (b == (byte)BinaryObjectType.stringType)
                return base.ReadString();
            else
                return null;
        }

        /// <summary>
        /// A negative length gives null and zero gives an empty array. BinaryReader.ReadBytes may
        /// return fewer bytes than asked at end of stream.
        /// </summary>
        public byte[] ReadByteArray()
        {
            int length = this.ReadInt32();
            if (length > 0)
                return this.ReadBytes(length);
            else if (length < 0)
                return null;
            else
                return Array.Empty<byte>();
        }

        /// <summary>
        /// The length counts characters, decoded with the reader's encoding (UTF-8 by default), not
        /// bytes.
        /// </summary>
        public char[] ReadCharArray()
        {
            int length = this.ReadInt32();
            if (length > 0)
                return this.ReadChars(length);
            else if (length < 0)
                return null;
            else
                return Array.Empty<char>();
        }

        public DateTime ReadDateTime()
        {
            // Only ticks are stored, so the returned DateTime has Kind Unspecified.
            Int64 date = this.ReadInt64();
            return new DateTime(date);
        }

        public Guid ReadGuid()
        {
            // Stored as a tagged string; a null string makes Guid.Parse throw
            // ArgumentNullException.
            string val = this.ReadString();
            return Guid.Parse(val);
        }

        public IList<T> ReadList<T>()
        {
            int length = this.ReadInt32();
            if (length < 0)
                return null;
            IList<T> data = new List<T>();
            // Elements of a type that implements IDictionary<string, object> are read as untagged
            // dictionaries; any other element type is read through ReadObject, one tag byte per
            // element.
            if (typeof(IDictionary<string, object>).IsAssignableFrom(typeof(T)))
            {
                for (int i = 0; i < length; i++)
                {
                    data.Add((T)(ReadDictionary<string, object>()));
                }
            }
            else
            {
                for (int i = 0; i < length; i++)
                {
                    data.Add((T)(ReadObject()));
                }
            }
            return data;
        }

        public IDictionary<TKey, TValue> ReadDictionary<TKey, TValue>()
        {
            int length = this.ReadInt32();
            if (length < 0)
                return null;
            IDictionary<TKey, TValue> data = new Dictionary<TKey, TValue>();
            for (int i = 0; i < length; i++)
            {
                // Key and value are each tagged objects, read key first; a repeated key keeps the
                // last value, and a null key makes the dictionary throw.
                data[(TKey)ReadObject()] = (TValue)ReadObject();
            }
            return data;
        }

        public object ReadObject()
        {
            // The first byte is the type tag; an unknown tag falls through to the final return of
            // null.
            switch ((BinaryObjectType)this.ReadByte())
            {
                case BinaryObjectType.boolType:
                    return ReadBoolean();
                case BinaryObjectType.byteType:
                    return ReadByte();
                case BinaryObjectType.uint16Type:
                    return ReadUInt16();
                case BinaryObjectType.uint32Type:
                    return ReadUInt32();
                case BinaryObjectType.uint64Type:
                    return ReadUInt64();
                case BinaryObjectType.sbyteType:
                    return ReadSByte();
                case BinaryObjectType.int16Type:
                    return ReadInt16();
                case BinaryObjectType.int32Type:
                    return ReadInt32();
                case BinaryObjectType.int64Type:
                    return ReadInt64();
                case BinaryObjectType.charType:
                    return ReadChar();
                case BinaryObjectType.stringType:
                    // Calls base.ReadString because the tag is already consumed; the override
                    // would read a second tag byte.
                    return base.ReadString();
                case BinaryObjectType.singleType:
                    return ReadSingle();
                case BinaryObjectType.doubleType:
                    return ReadDouble();
                case BinaryObjectType.decimalType:
                    return ReadDecimal();
                case BinaryObjectType.dateTimeType:
                    return ReadDateTime();
                case BinaryObjectType.guidType:
                    return ReadGuid();
                case BinaryObjectType.byteArrayType:
                    return ReadByteArray();
                case BinaryObjectType.charArrayType:
                    return ReadCharArray();
                case BinaryObjectType.otherType:
                    // Reads from BaseStream directly, past any bytes the reader itself has already
                    // taken.
                    var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { Binder = new BinaryClassBinder() };
                    return formatter.Deserialize(BaseStream);
            }
            return null;
        }

        /// <summary>
        /// What CustomBinaryWriter.WriteObject hands the BinaryFormatter: the [BinaryClass] classes, with the Guid and
        /// enum values of their fields; any other type in the stream is refused.
        /// </summary>
        private sealed class BinaryClassBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the assembly-qualified name; unresolved types and types outside the allowed
            /// set throw, which aborts the whole deserialization.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = Type.GetType(typeName + ", " + assemblyName);
                // IsDefined with inherit true also accepts a class whose base class carries the
                // attribute.
                if (type != null && (type == typeof(Guid) || type.IsEnum || type.IsDefined(typeof(BinaryClassAttribute), true)))
                    return type;
                throw new SerializationException(typeName + " is not a binary class.");
            }
        }
    }
}
