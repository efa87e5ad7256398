// Stand-in for the QuickBooks SDK session (QBFC13Lib.QBSessionManager). The host program is not
// rebuilt: the "open company" is an XML file on this machine, named by the environment variable
// QBFC13LIB_COMPANY_FILE or else Company.qbxml beside the program. BeginSession fails when that
// file can't be opened; DoRequests runs the appended requests against it (see Company.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace QBFC13Lib
{
    public class QBSessionManager : IQBSessionManager
    {
        private static readonly object FileLock = new object();
        private bool _connected;
        private string _companyFile;

        public static string DefaultCompanyFile =>
            Environment.GetEnvironmentVariable("QBFC13LIB_COMPANY_FILE") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Company.qbxml");

        public IMsgSetRequest CreateMsgSetRequest(string Country, short qbXMLMajorVersion, short qbXMLMinorVersion)
        {
            var root = new XElement("QBXMLMsgsRq", new XAttribute("country", Country), new XAttribute("version", $"{qbXMLMajorVersion}.{qbXMLMinorVersion}"));
            return (IMsgSetRequest)QBNode.Wrap(typeof(IMsgSetRequest), root, false);
        }

        /// <summary>
        /// appID and appName are ignored and only a flag is set, unlike QBFC, which connects to a
        /// running QuickBooks here.
        /// </summary>
        public void OpenConnection(string appID, string appName)
        {
            _connected = true;
        }

        /// <summary>
        /// openMode is ignored in this stub, where QBFC uses it to choose single- or multi-user
        /// access.
        /// </summary>
        public void BeginSession(string qbFile, ENOpenMode openMode)
        {
            if (!_connected) throw new COMException("The connection has not been opened.");
            var file = string.IsNullOrEmpty(qbFile) ? DefaultCompanyFile : qbFile;
            lock (FileLock)
                Company.Load(file);
            _companyFile = file;
        }

        public IMsgSetResponse DoRequests(IMsgSetRequest request)
        {
            if (_companyFile == null) throw new COMException("No QuickBooks session has begun.");
            var requests = QBNode.ElementOf(request);
            var stopOnError = requests.Element("Attributes")?.Element("OnError")?.Value != ENRqOnError.roeContinue.ToString();
            var responses = new XElement("QBXMLMsgsRs");
            lock (FileLock)
            {
                var company = Company.Load(_companyFile);
                foreach (var rq in requests.Elements().Where(e => e.Name.LocalName.EndsWith("Rq")))
                {
                    var rs = company.Run(rq);
                    responses.Add(rs);
                    if (stopOnError && (int)rs.Attribute("statusCode") >= 1000) break;
                }
                company.Save(_companyFile);
            }
            return new MsgSetResponse(responses);
        }

        public void EndSession()
        {
            _companyFile = null;
        }

        public void CloseConnection()
        {
            _companyFile = null;
            _connected = false;
        }

        private sealed class MsgSetResponse : IMsgSetResponse
        {
            private readonly XElement _root;
            public MsgSetResponse(XElement root) { _root = root; }
            public IResponseList ResponseList => new ResponseList(_root.Elements().Select(e => (IResponse)new Response(e)).ToList());
            /// <summary>
            /// This gives the bare QBXMLMsgsRs element, without the XML declaration and QBXML root
            /// that QBFC's response text carries.
            /// </summary>
            public string ToXMLString() => _root.ToString();
        }

        private sealed class ResponseList : IResponseList
        {
            private readonly IList<IResponse> _items;
            public ResponseList(IList<IResponse> items) { _items = items; }
            public int Count => _items.Count;
            public IResponse GetAt(int index) => _items[index];
        }

        private sealed class Response : IResponse
        {
            private readonly XElement _rs;
            public Response(XElement rs) { _rs = rs; }
            public int StatusCode => (int)_rs.Attribute("statusCode");
            public string StatusSeverity => (string)_rs.Attribute("statusSeverity");
            public string StatusMessage => (string)_rs.Attribute("statusMessage");
            public IQBENResponseTypeType Type => (IQBENResponseTypeType)QBNode.Wrap(typeof(IQBENResponseTypeType), new XElement("Type", "rt" + _rs.Name.LocalName), true);

            /// <summary>A query answers with the list of what it found, an add or modify with the one
            /// record; nothing when the request failed or found nothing.</summary>
            public IQBBase Detail
            {
                get
                {
                    if (!_rs.HasElements) return null;
                    var entity = _rs.Name.LocalName.Substring(0, _rs.Name.LocalName.Length - 2);
                    if (entity.EndsWith("Query"))
                    {
                        var ret = _rs.Elements().First().Name.LocalName;
                        return (IQBBase)QBNode.Wrap(typeof(IQBBase).Assembly.GetType("QBFC13Lib.I" + ret + "List", true), _rs, true);
                    }
                    var single = _rs.Elements().First();
                    var type = typeof(IQBBase).Assembly.GetType("QBFC13Lib.I" + single.Name.LocalName);
                    return type == null ? null : (IQBBase)QBNode.Wrap(type, single, true);
                }
            }
        }
    }
}
