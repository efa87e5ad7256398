/*
 * Writes values to a stream in a tagged binary format: WriteObject emits one tag byte (0 for null,
 * 1–18 for the listed types, 19 for anything else) followed by the payload. Collections and
 * dictionaries write an int count, or -1 for null, then each element through WriteObject, so
 * nested dictionaries recurse. IntToBytes overlays an int and its four bytes.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;

namespace PELDEBEX.Utils.Common
{
    public class CustomBinaryWriter : BinaryWriter
    {
        public CustomBinaryWriter(Stream s)
            : base(s)
        {
        }

        public override void Write(string str)
        {
            // A null string is a single 0 byte, and a non-null one is tag 11 plus the
            // length-prefixed text, which is the same output WriteObject gives for strings.
            if (str == null)
            {
                Write((byte)0);
                return;
            }

            Write((byte)11);
            base.Write(str);
        }

        public override void Write(byte[] b)
        {
            if (b == null)
            {
                // Null is the int -1 (four bytes), so a reader can tell it from an empty array,
                // which is just length 0 with no data.
                Write(-1);
                return;
            }

            int length = b.Length;
            Write(length);

            if (length > 0)
            {
                base.Write(b);
            }
        }

        public override void Write(char[] c)
        {
            if (c == null)
            {
                Write(-1);
                return;
            }

            int length = c.Length;
            Write(length);

            if (length > 0)
            {
                base.Write(c);
            }
        }

        public void Write(DateTime dt)
        {
            // Only the 64-bit tick count is kept, so DateTime.Kind is not part of the output.
            Write(dt.Ticks);
        }

        public void Write(Guid id)
        {
            // This goes through the overridden string writer, so a Guid is tag 11, one length byte
            // and 36 characters: 38 bytes.
            Write(id.ToString());
        }

        public void Write<T>(ICollection<T> c)
        {
            if (c == null)
            {
                Write(-1);
                return;
            }

            Write(c.Count);
            // This is true when T is IDictionary<string, object> or implements it. Each element is
            // then written as count plus key/value pairs (a null element as -1) rather than
            // through WriteObject.
            if (typeof(IDictionary<string, object>).IsAssignableFrom(typeof(T)))
            {
                foreach (var obj in c)
                {
                    var dict = (IDictionary<string, object>)obj;
                    Write(dict);
                }
            }
            else
            {
                foreach (var obj in c)
                {
                    WriteObject(obj);
                }
            }
        }

        public void Write<TKey, TValue>(IDictionary<TKey, TValue> d)
        {
            if (d == null)
            {
                Write(-1);
                return;
            }

            Write(d.Count);
            foreach (var pair in d)
            {
                WriteObject(pair.Key);
                WriteObject(pair.Value);
            }
        }

        public void WriteObject(object obj)
        {
            if (obj == null)
            {
                Write((byte)0);
                return;
            }

            var typeName = obj.GetType().Name;
            // Dispatch uses the runtime type's short name, so enums, nested collections and other
            // unlisted types fall through to tag 19.
            switch (typeName)
            {
                case "Boolean":
                    Write((byte)1);
                    Write((bool)obj);
                    break;
                case "Byte":
                    Write((byte)2);
                    Write((byte)obj);
                    break;
                case "UInt16":
                    Write((byte)3);
                    Write((ushort)obj);
                    break;
                case "UInt32":
                    Write((byte)4);
                    Write((uint)obj);
                    break;
                case "UInt64":
                    Write((byte)5);
                    Write((ulong)obj);
                    break;
                case "SByte":
                    Write((byte)6);
                    Write((sbyte)obj);
                    break;
                case "Int16":
                    Write((byte)7);
                    Write((short)obj);
                    break;
                case "Int32":
                    Write((byte)8);
                    Write((int)obj);
                    break;
                case "Int64":
                    Write((byte)9);
                    Write((long)obj);
                    break;
                case "Char":
                    Write((byte)10);
                    base.Write((char)obj);
                    break;
                // base.Write is used because the override would emit a second 11 tag.
                case "String":
                    Write((byte)11);
                    base.Write((string)obj);
                    break;
                case "Single":
                    Write((byte)12);
                    Write((float)obj);
                    break;
                case "Double":
                    Write((byte)13);
                    Write((double)obj);
                    break;
                case "Decimal":
                    Write((byte)14);
                    Write((decimal)obj);
                    break;
                case "DateTime":
                    Write((byte)15);
                    Write((DateTime)obj);
                    break;
                case "Guid":
                    Write((byte)16);
                    Write((Guid)obj);
                    break;
                case "Byte[]":
                    // The cast does not change virtual dispatch, so the override above still runs
                    // and adds the int length prefix.
                    Write((byte)17);
                    ((BinaryWriter)this).Write((byte[])obj);
                    break;
                case "Char[]":
                    Write((byte)18);
                    ((BinaryWriter)this).Write((char[])obj);
                    break;
                default:
                    // If BinaryFormatter cannot serialize the object, Serialize throws after the
                    // tag byte has already been written.
                    Write((byte)19);
                    new BinaryFormatter().Serialize(BaseStream, obj);
                    break;
            }
        }
    }

    /// <summary>
    /// All fields share the same four bytes, so writing i32 changes b0–b3 and the reverse. On a
    /// little-endian machine, 0x01020304 gives b0 = 0x04 and b3 = 0x01.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct IntToBytes
    {
        [FieldOffset(0)]
        public int i32;
        [FieldOffset(0)]
        public byte b0;
        [FieldOffset(1)]
        public byte b1;
        [FieldOffset(2)]
        public byte b2;
        [FieldOffset(3)]
        public byte b3;

        public IntToBytes(int _value)
        {
            // Every field must be assigned, so the bytes are zeroed first and the later i32
            // assignment, which overwrites them, decides the value.
            this.b0 = this.b1 = this.b2 = b3 = 0;
            this.i32 = _value;
        }

        public IntToBytes(byte _b0, byte _b1, byte _b2, byte _b3)
        {
            this.i32 = 0;
            this.b0 = _b0;
            this.b1 = _b1;
            this.b2 = _b2;
            this.b3 = _b3;
        }
    }
}
