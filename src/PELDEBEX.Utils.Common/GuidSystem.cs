using System;

namespace PELDEBEX.Utils.Common
{
    public class GuidSystem : IGuid
    {
        public Guid NewGuid() => Guid.NewGuid();

        /// <summary>
        /// The numbers fill the id's 16 bytes in order, four bytes each; the rest stays zero.
        /// </summary>
        public Guid GetGuid(int[] values)
        {
            var bytes = new byte[16];
            Buffer.BlockCopy(values, 0, bytes, 0, Math.Min(values.Length * 4, 16));
            return new Guid(bytes);
        }
    }
}
