/*
 * Gives the one-byte tags for the value kinds that a binary writer marks. The numbers become part
 * of the written bytes, so renumbering or reordering them changes how earlier output reads.
 */
namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// The type byte that CustomBinaryWriter.WriteObject puts before each value.
    /// </summary>
    public enum BinaryObjectType : byte
    {
        /// <summary>
        /// Zero is also default(BinaryObjectType), so an unset field of this type reads as
        /// nullType.
        /// </summary>
        nullType = 0,
        boolType = 1,
        byteType = 2,
        uint16Type = 3,
        uint32Type = 4,
        uint64Type = 5,
        sbyteType = 6,
        int16Type = 7,
        int32Type = 8,
        int64Type = 9,
        charType = 10,
        stringType = 11,
        singleType = 12,
        doubleType = 13,
        decimalType = 14,
        dateTimeType = 15,
        guidType = 16,
        byteArrayType = 17,
        charArrayType = 18,
        otherType = 19,
    }
}
