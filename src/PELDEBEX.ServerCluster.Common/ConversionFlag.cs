using System;

namespace PELDEBEX.ServerCluster.Common
{
    [Flags]
    public enum ConversionFlag
    {
        /// <summary>
        /// Saving nothable data in database
        /// </summary>
        Data = 0x000000,

        /// <summary>
        /// These are combined as bits; each value occupies its own bit.
        /// </summary>
        New = 0x0001,
        Rtf = 0x0002,

        ConvertToPdf = 0x0004,

        ConvertToWord = 0x0008
    }
}
