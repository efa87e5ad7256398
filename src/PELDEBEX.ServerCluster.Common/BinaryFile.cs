using System;
using System.Diagnostics;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// Server file item object model
    /// </summary>
    [Item("BinaryFile", true)]
    [Serializable]
    public class BinaryFile : ObjectBase<BinaryFile>
    {
        /// <summary>
        /// Server file item object constructor
        /// </summary>
        public BinaryFile()
            : base()
        {
            // Every new record starts marked New, so a caller that never sets the flag still
            // stores the file with New rather than Data (zero).
            this.ConversionFlag = ConversionFlag.New;
        }

        /// <summary>
        /// Server relative file path and name
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _objectPath;
        /// <summary>
        /// The field name must match Constants.BinaryFile.ObjectPath so that column mapping and
        /// hand-written queries agree.
        /// </summary>
        [Field("ObjectPath")]
        public String ObjectPath
        {
            get { return this._objectPath; }
            set { this._objectPath = value; }
        }

        /// <summary>
        /// Depot to save or load
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid _depotId;
        [Field("DepotId")]
        public Guid DepotId
        {
            get { return this._depotId; }
            set { this._depotId = value; }
        }

        /// <summary>
        /// Depot to save PDF file
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid _pdfDepotId;
        /// <summary>
        /// The column is spelled "PdfDepotId" while the property is PDFDepotId, so the mapping goes
        /// by this attribute name, not by the property name.
        /// </summary>
        [Field("PdfDepotId")]
        public Guid PDFDepotId
        {
            get { return this._pdfDepotId; }
            set { this._pdfDepotId = value; }
        }

        /// <summary>
        /// Conversion flag that is used to indicate if to convert the file when saving or loading
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ConversionFlag _conversionFlag;
        /// <summary>
        /// Type is given so the stored value maps to and from the ConversionFlag enum rather than a
        /// plain integer.
        /// </summary>
        [Field("ConversionFlag", Type = typeof(ConversionFlag))]
        public ConversionFlag ConversionFlag
        {
            get { return this._conversionFlag; }
            set { this._conversionFlag = value; }
        }

        /// <summary>
        /// Binary File table has Type
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private BinaryFileUploadType _type;
        [Field("Type", Type = typeof(BinaryFileUploadType))]
        public BinaryFileUploadType Type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// Binary File table has Size
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long _size;
        /// <summary>
        /// Size is a long, so files larger than 2 GB fit without overflow.
        /// </summary>
        [Field("Size")]
        public long Size
        {
            get { return this._size; }
            set { this._size = value; }
        }
    }
}
