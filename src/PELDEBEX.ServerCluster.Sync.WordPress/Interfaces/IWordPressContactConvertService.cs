/*
 * Declares conversion between ContactLong and WordPressContact, extending the generic convert
 * contract typed on long, ContactLong and WordPressContact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.IM;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressContactConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressContactConvertService : ISyncEntityConvertService<long, ContactLong, WordPressContact>
    {
        /// <summary>
        /// Maps a ContactLong to a WordPressContact; an existing WordPressContact may be passed as
        /// the second argument, which defaults to null.
        /// </summary>
        WordPressContact ConvertContactToWordPressContact(ContactLong contactLong, WordPressContact wordPressContact = null);
        /// <summary>
        /// Inverse of the method above, with an optional ContactLong that defaults to null.
        /// </summary>
        ContactLong ConvertWordPressToJalneLix(WordPressContact wordPressContact, ContactLong contactLong = null);
    }
}
