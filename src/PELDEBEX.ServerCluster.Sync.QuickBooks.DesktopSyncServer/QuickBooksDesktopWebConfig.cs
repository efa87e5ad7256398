using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <inheritdoc />
    public class QuickBooksDesktopWebConfig : IConfigubleQuickBooksDesktopWebConfig
    {
        #region Implementation of IQuickBooksDesktopWebConfig

        /// <inheritdoc />
        public int Port { get; set; }

        /// <inheritdoc />
        public string Country { get; set; }

        /// <inheritdoc />
        public short QbXmlMajorVersion { get; set; }

        /// <inheritdoc />
        public short QbXmlMinorversion { get; set; }

        /// <inheritdoc />
        public Guid AppId { get; set; }

        /// <inheritdoc />
        public string Schema { get; set; }

        /// <inheritdoc />
        public string AccessId { get; set; }

        /// <inheritdoc />
        public string TokenKey { get; set; }

        /// <inheritdoc />
        public string TicketId { get; set; }

        #endregion
    }
}
