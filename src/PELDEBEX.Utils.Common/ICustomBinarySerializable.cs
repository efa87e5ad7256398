namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// A type that CustomBinaryFormatter writes and reads field by field.
    /// </summary>
    public interface ICustomBinarySerializable
    {
        void WriteDataTo(CustomBinaryWriter writer);

        void SetDataFrom(CustomBinaryReader reader);
    }
}
