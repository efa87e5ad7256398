using System;
using System.Collections.Generic;
using PELDEBEX.Client.Framework.Background.Types;
using PELDEBEX.Client.Framework.BaseWorker;
using PELDEBEX.Library.BaseTreeList;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.Client.Framework.Background.Types
{
    /// <summary>What a background request asks the daemon to do.</summary>
    public enum RequestType
    {
        Get,
        GetList,
        DownloadFile,
        UploadItem,
        UploadHead
    }
}

namespace PELDEBEX.Client.Framework.Background.EventArgs
{
    /// <summary>One request to the background daemon: queue it (IfAdd) or cancel a queued one of the same id and type.</summary>
    public class RequestInfo
    {
        public Guid Id { get; set; }

        public bool IfAdd { get; set; }

        public RequestType RequestType { get; set; }

        public ItemType ItemType { get; set; }

        /// <summary>The row that the request is about; the daemon sets its BinaryFilePath once the file is downloaded.</summary>
        public IBaseWorkerArgs Args { get; set; }

        /// <summary>The tree list that sent the request.</summary>
        public IBaseTreeList Sender { get; set; }

        /// <summary>The item record that an upload saves.</summary>
        public ItemNew ItemNew { get; set; }
    }

    /// <summary>A processed request; Path is the downloaded file's local path.</summary>
    public class ResultInfo
    {
        public RequestInfo Request { get; set; }

        public string Path { get; set; }
    }

    /// <summary>The "Send" action's argument: requests for the background daemon.</summary>
    public class RequestEventArgs : System.EventArgs
    {
        public RequestEventArgs(IList<RequestInfo> requests)
        {
            Requests = requests;
        }

        public IList<RequestInfo> Requests { get; }
    }
}
