/*
 * Desktop web connection settings such as port, country, qbXML major and minor version and app id;
 * AccessId is the only property that also has a setter.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksDesktopWebConfig
    {
        int Port { get; }

        string Country { get; }

        short QbXmlMajorVersion { get; }

        short QbXmlMinorversion { get; }

        Guid AppId { get; }
        
        string Schema { get; }

        string AccessId { get; set; }

        string TokenKey { get; }

        string TicketId { get; }
    }
}
