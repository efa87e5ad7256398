/*
 * Listens for UDP datagrams on local port 8083 and raises MessageReceived with each non-empty
 * payload decoded as UTF-8. Start opens the socket and begins one asynchronous receive. Each
 * callback finishes that receive, raises the event on the callback's thread rather than the
 * caller's, and starts the next receive, so one receive is pending at a time. Stop sets the stop
 * flag and closes the socket, and the flag keeps later callbacks from starting another receive.
 */
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Linq;
using System.Reflection;

namespace PELDEBEX.Deploy.ClientDownload
{
    public class BroadcastReceive
    {
        public event Action<string> MessageReceived;

        private static readonly ILogger _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private bool _shouldStop;
        /// <summary>
        /// Guards _shouldStop, which the receive callback reads and Stop writes from different
        /// threads.
        /// </summary>
        private readonly object lockShouldStop;

        private bool ShouldStop
        {
            get
            {
                using (TimedLock.Lock(lockShouldStop)) return _shouldStop;
            }
            set
            {
                using (TimedLock.Lock(lockShouldStop)) _shouldStop = value;
            }
        }

        private IPEndPoint _ipEndPoint;
        private UdpClient _udpClient;

        public BroadcastReceive()
        {
            lockShouldStop = new object();
        }

        /// <summary>
        /// 开始接收数据
        /// </summary>
        public void Start()
        {
            PrivateStart();
        }

        private void PrivateStart()
        {
            ShouldStop = false;
            try
            {
                // 建立一个端点用于通信 任意客户端的任意端口
                _ipEndPoint = new IPEndPoint(IPAddress.Any, 0);
                // Binds port 8083 on every local address; if the port is taken, the exception is
                // logged below and no receive is started.
                _udpClient = new UdpClient(8083);

                // 异步接收数据
                _udpClient.BeginReceive(ReceiveCallback, null);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error");
            }
        }

        public void ReceiveCallback(IAsyncResult ar)
        {
            // Closing the client completes the pending receive and runs this callback, so after
            // Stop it returns here instead of calling EndReceive.
            if (ShouldStop)
                return;
            // 完成接收
            try
            {
                // EndReceive overwrites _ipEndPoint with the sender's address.
                byte[] data = this._udpClient.EndReceive(ar, ref this._ipEndPoint);
                string strData = Encoding.UTF8.GetString(data);
                // A zero-length datagram decodes to "" and raises no event.
                if (!string.IsNullOrEmpty(strData))
                {
                    MessageReceived?.Invoke(strData);
                }

                // 继续接收
                if (!ShouldStop)
                    this._udpClient.BeginReceive(ReceiveCallback, null);
            }
            catch (Exception ex)
            {
                // A failed receive is logged and listening is resumed, so one bad datagram does
                // not end reception.
                _logger.LogError(ex, "Error");
                // 继续接收
                if (!ShouldStop)
                {
                    try
                    {
                        this._udpClient.BeginReceive(ReceiveCallback, null);
                    }
                    catch (Exception e)
                    {
                        _logger.LogError(e, "Error");
                    }
                }
            }
        }

        public void Stop()
        {
            // The flag is set before Close so the callback fired by closing sees it and stops.
            ShouldStop = true;
            if (this._udpClient != null)
            {
                try
                {
                    this._udpClient.Close();
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Error");
                }
            }
        }
    }
}
